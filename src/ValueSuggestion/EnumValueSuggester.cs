/*
 * Offers the member names of one enum type as suggested values, read once in the constructor. A
 * null or non-enum type throws at construction. An enum with no members gives an empty list, so
 * its schema hint is not "dropdown".
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.ValueSuggestion
{
    public class EnumValueSuggester : IAttributeValueSuggester
    {
        private readonly IEnumerable<string> _values;

        public EnumValueSuggester(Type valueType)
        {
            if (valueType == null)
                throw new ArgumentNullException(nameof(valueType));
            if (!valueType.IsEnum)
                throw new ArgumentException($"{valueType} is not an enum type", nameof(valueType));

            _values = Enum.GetNames(valueType);
        }

        public IEnumerable<string> SuggestedValues()
        {
            return _values;
        }
    }
}
