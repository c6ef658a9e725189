/*
 * Accepts values that convert to double and are no smaller than the limit.
 */
using Norritro.Conversion;

namespace Norritro.Modules.CriteriaBuilder.Validation
{
    public class MinValue : IAttributeRequirement
    {
        private readonly double _value;

        public string Type => nameof(MinValue);

        public object Value => _value;

        public MinValue(double value) => _value = value;

        public bool Validate(object value)
        {
            // A value that TryToType cannot turn into a double fails.
            if (!value.TryToType<double>(out var numericValue))
                return false;

            // Example: a limit of 1 accepts 1 and rejects 0.5.
            return numericValue >= _value;
        }
    }
}
