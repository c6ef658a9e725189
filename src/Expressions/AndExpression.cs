/*
 * Builds a delegate that is true only when the delegate of every operand is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class AndExpression : CriteriaExpressionBranch
    {
        public const string OperationName = "and";

        public override string Operator => OperationName;

        public AndExpression(IEnumerable<ICriteriaExpression> operands)
           : base(operands)
        { }

        public override Func<bool> Build(IExpressionLookup lookup)
        {
            var conditions = Operands.Select(o => o.Build(lookup));

            // All stops at the first false and yields true when there are no operands. Select is
            // lazy, so each run of this delegate calls Build on the operands again.
            return () => conditions.All(c => c());
        }
    }
}
