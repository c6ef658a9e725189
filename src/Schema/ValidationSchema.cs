/*
 * Pairs the type name of a validation rule with its value.
 */
namespace Norritro.Modules.CriteriaBuilder.Schema
{
    public class ValidationSchema
    {
        public string Type { get; }
        public object Value { get; }

        public ValidationSchema(
            string type,
            object value
        )
        {
            Type = type;
            Value = value;
        }
    }
}
