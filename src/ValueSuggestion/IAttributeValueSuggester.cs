/*
 * Supplies suggested values, as strings, for an attribute or one of its parameters.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.ValueSuggestion
{
    public interface IAttributeValueSuggester
    {
        IEnumerable<string> SuggestedValues();
    }
}
