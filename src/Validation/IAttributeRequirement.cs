/*
 * A named validation rule with a limit value and a check on a candidate value.
 */
namespace Norritro.Modules.CriteriaBuilder.Validation
{
    public interface IAttributeRequirement
    {
        string Type { get; }

        object Value { get; }

        bool Validate(object value);
    }
}
