/*
 * Gives the IExpressionLookup that expression delegates use for one context object.
 */
namespace Norritro.Modules.CriteriaBuilder
{
    public interface IExpressionLookupFactory<TContext>
    {
        IExpressionLookup ResolveLookup(TContext context);
    }
}
