/*
 * Suggests the framework's "True" and "False" strings. The registry attaches this to bool
 * attributes that have no other suggester.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.ValueSuggestion
{
    public class BooleanValueSuggester: IAttributeValueSuggester
    {
        private readonly IEnumerable<string> _values;

        public BooleanValueSuggester()
        {
            _values = new[] { bool.TrueString, bool.FalseString };
        }

        public IEnumerable<string> SuggestedValues()
        {
            return _values;
        }
    }
}
