/*
 * Evaluates a criteria expression against one context object. The factory makes a lookup bound to
 * that object, the expression builds a delegate from that lookup, and the delegate is invoked at
 * once.
 */
namespace Norritro.Modules.CriteriaBuilder
{
    public class CriteriaEvaluator<TContext> : ICriteriaEvaluator<TContext>
    {
        private readonly IExpressionLookupFactory<TContext> _lookupFactory;

        public CriteriaEvaluator(IExpressionLookupFactory<TContext> lookupFactory)
        {
            _lookupFactory = lookupFactory;
        }

        public bool Evaluate(ICriteriaExpression expression, TContext contextObject)
        {
            var lookup = _lookupFactory.ResolveLookup(contextObject);
            return expression.Build(lookup)();
        }
    }
}
