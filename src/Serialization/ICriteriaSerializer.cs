/*
 * Converts a criteria expression tree to JSON text and back again.
 */
namespace Norritro.Modules.CriteriaBuilder.Serialization
{
    public interface ICriteriaSerializer
    {
        string ToJson(ICriteriaExpression criteria);

        ICriteriaExpression FromJson(string criteriaJson);
    }
}
