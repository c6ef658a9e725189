/*
 * Base for expressions that join child expressions. It holds the operands and leaves the operator
 * name and the building of the delegate to subclasses.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public abstract class CriteriaExpressionBranch : ICriteriaExpression
    {
        public abstract string Operator { get; }

        public IEnumerable<ICriteriaExpression> Operands { get; }

        protected CriteriaExpressionBranch(
            IEnumerable<ICriteriaExpression> operands
        )
        {
            // Kept as passed with no null check, so Build on a null sequence throws.
            Operands = operands;
        }
        public abstract System.Func<bool> Build(IExpressionLookup lookup);
    }
}
