/*
 * Validation rule that passes when the value's text parses as a double. Null fails, and the rule
 * takes no argument.
 */
namespace Norritro.Modules.CriteriaBuilder.Validation
{
    public class IsNumeric : IAttributeRequirement
    {
        public string Type => "IsNumeric";

        public object Value => null;

        public bool Validate(object value)
        {
            return double.TryParse(value?.ToString(), out _);
        }
    }
}
