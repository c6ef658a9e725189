/*
 * Matches when the looked-up string equals the expected string after both are trimmed, ignoring
 * case by ordinal rules. The base class runs both sides through its string conversion first.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class LikeExpression : ScalarComparisonExpression
    {
        public const string OperationName = "like";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<LikeExpression>(
                            OperationName,
                            type => typeof(string) == type
            );

        public override string Operator => OperationName;

        public LikeExpression(
            string attributeName,
            string groupKey,
            IReadOnlyList<object> parameterValues,
            object value
        ) : base(attributeName, groupKey, parameterValues, value, typeof(string))
        { }

        protected override bool Compare(
            object expected,
            object actual
        )
        {
            // A null or non-string value on either side gives false.
            if (!(expected is string expectedValue) ||
                !(actual is string actualValue))
                return false;

            // Example: actual " Foo " and expected "foo" trim to "Foo" and "foo", which match when
            // case is ignored.
            return actualValue.Trim().Equals(expectedValue.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
