/*
 * Accepts values that convert to double and are no greater than the limit.
 */
using Norritro.Conversion;

namespace Norritro.Modules.CriteriaBuilder.Validation
{
    public class MaxValue : IAttributeRequirement
    {
        private readonly double _value;

        public string Type => nameof(MaxValue);

        public object Value => _value;

        public MaxValue(double value) => _value = value;

        public bool Validate(object value)
        {
            // A value that TryToType cannot turn into a double fails.
            if (!value.TryToType<double>(out var numericValue))
                return false;

            // Example: a limit of 10 accepts 10 and rejects 10.5.
            return numericValue <= _value;
        }
    }
}
