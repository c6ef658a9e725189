/*
 * Matches when the looked-up value differs from the configured value by Object.Equals, after the
 * base class converts both sides.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class NotEqualsExpression : ScalarComparisonExpression
    {
        public const string OperationName = "not equals";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<NotEqualsExpression>(
                            OperationName,
                            _ => true
            );

        public override string Operator => OperationName;

        public NotEqualsExpression(
            string attributeName,
            string groupKey,
            IReadOnlyList<object> parameterValues,
            object value,
            Type valueType = null
        ) : base(attributeName, groupKey, parameterValues, value, valueType)
        { }

        protected override bool Compare(
            object specifiedValue,
            object actualvalue
        )
        {
            // A null actual value matches only when the specified value is not null. When both are
            // null, the result is false.
            if (actualvalue == null)
                return specifiedValue != null;

            // Equals on boxed values is type-sensitive, so int 5 and long 5 count as different.
            return !actualvalue.Equals(specifiedValue);
        }
    }
}
