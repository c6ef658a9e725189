/*
 * Matches when the looked-up value sorts after the configured value by IComparable. The base class
 * runs both sides through TryChangeType with the same target type before it calls Compare.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class GreaterThanExpression : ScalarComparisonExpression
    {
        public const string OperationName = "greater than";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<GreaterThanExpression>(
                            OperationName,
                            type => type.IsNumeric() || type == typeof(DateTime)
            );

        public override string Operator => OperationName;

        public GreaterThanExpression(
            string attributeName,
            string groupKey,
            IReadOnlyList<object> parameterValues,
            object value,
            Type valueType = null
        ) : base(attributeName, groupKey, parameterValues, value, valueType)
        { }

        protected override bool Compare(
            object expected,
            object actual
        )
        {
            // Example: actual 5 and expected 3 give a positive CompareTo, so the result is true.
            // Equal values give 0, so false. A null or non-comparable side also gives false.
            if (expected is IComparable cExpect && actual is IComparable cActual)
                return cActual.CompareTo(cExpect) > 0;

            return false;
        }
    }
}
