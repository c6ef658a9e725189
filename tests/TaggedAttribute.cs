/*
 * A boolean attribute keyed Extra/Tagged with one string parameter, Tag, that answers lookups
 * itself and carries its own suggesters.
 */
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    /// <summary>
    /// Whether a person has the tag given as the "Tag" parameter, with its own suggesters.
    /// </summary>
    public class TaggedAttribute : AttributeDefinition, ICriteriaAttribute<Person>
    {
        public TaggedAttribute() : base("Tagged", "Extra", typeof(bool), new[] { new AttributeParameter("Tag", typeof(string)) })
        {
        }

        public IAttributeValueSuggester AttributeValueSuggester { get; } = new ListSuggester("True");

        public IDictionary<string, IAttributeValueSuggester> ParameterSuggesters { get; } =
            new Dictionary<string, IAttributeValueSuggester> { ["Tag"] = new ListSuggester("vip", "math") };

        /// <summary>
        /// The attribute name is ignored; the first parameter, converted to text, is sought in the
        /// person's Tags list, so "vip" gives true for Ada.
        /// </summary>
        public object Lookup(string name, IReadOnlyList<object> parameterValues, Person context) =>
            context.Tags.Contains(Convert.ToString(parameterValues[0]));
    }
}
