/*
 * Decides whether a criteria expression holds for one context object.
 */
namespace Norritro.Modules.CriteriaBuilder
{
    public interface ICriteriaEvaluator<TContext>
    {
        bool Evaluate(ICriteriaExpression expression, TContext contextObject);
    }
}
