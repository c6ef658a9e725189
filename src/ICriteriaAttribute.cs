/*
 * Joins the definition and value provider of an attribute with a value suggester and with
 * per-parameter suggesters keyed by parameter name.
 */
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface ICriteriaAttribute<TContext> : IAttributeDefinition, IAttributeValueProvider<TContext>
    {
        IAttributeValueSuggester AttributeValueSuggester { get; }

        IDictionary<string, IAttributeValueSuggester> ParameterSuggesters { get; }
    }
}
