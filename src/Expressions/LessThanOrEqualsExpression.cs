/*
 * Matches when the looked-up value sorts before or level with the configured value by IComparable.
 * The base class runs both sides through TryChangeType with the same target type before it calls
 * Compare.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class LessThanOrEqualsExpression : ScalarComparisonExpression
    {
        public const string OperationName = "less than or equal to";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<LessThanOrEqualsExpression>(
                            OperationName,
                            type => type.IsNumeric() || type == typeof(DateTime)
            );

        public override string Operator => OperationName;

        public LessThanOrEqualsExpression(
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
            // Example: actual 3 and expected 3 give CompareTo 0, so the result is true. Actual 4
            // gives a positive result, so false. A null or non-comparable side also gives false.
            if (expected is IComparable cExpect && actual is IComparable cActual)
                return cActual.CompareTo(cExpect) <= 0;

            return false;
        }
    }
}
