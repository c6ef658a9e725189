/*
 * Suggests a fixed list of values, returned as given, so tests can check which suggester a
 * registry holds.
 */
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class ListSuggester : IAttributeValueSuggester
    {
        private readonly string[] _values;

        public ListSuggester(params string[] values) => _values = values;

        public IEnumerable<string> SuggestedValues() => _values;
    }
}
