/*
 * Matches when the looked-up value equals the configured value by Object.Equals, after the base
 * class converts both sides.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class EqualsExpression : ScalarComparisonExpression
    {
        public const string OperationName = "equals";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<EqualsExpression>(
                            OperationName,
                            _ => true
            );

        public override string Operator => OperationName;

        public EqualsExpression(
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
            // A null actual value never matches, even when the specified value is null too.
            if (actualvalue == null)
                return false;

            // Equals on boxed values is type-sensitive, so int 5 and long 5 are not equal.
            return actualvalue.Equals(specifiedValue);
        }
    }
}
