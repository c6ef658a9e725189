/*
 * Builds a delegate that is true when the delegate of at least one operand is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class OrExpression : CriteriaExpressionBranch
    {
        public const string OperationName = "or";

        public override string Operator => OperationName;

        public OrExpression(IEnumerable<ICriteriaExpression> operands)
            : base(operands)
        { }

        public override Func<bool> Build(IExpressionLookup lookup)
        {
            var conditions = Operands.Select(o => o.Build(lookup));

            // Any stops at the first true and yields false when there are no operands. Select is
            // lazy, so each run of this delegate calls Build on the operands again.
            return () => conditions.Any(c => c());
        }
    }
}
