/*
 * Matches when the looked-up string contains the expected text as an ordinal, case-sensitive
 * substring. The base class runs both sides through its string conversion and then calls Compare
 * with them.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class ContainsExpression : ScalarComparisonExpression
    {
        public const string OperationName = "contains";

        /// <summary>
        /// Offered only for attributes whose value type is exactly string.
        /// </summary>
        public static IOperationDescriptor Specification =>
            new OperationDescriptor<ContainsExpression>(
                            OperationName,
                            type => typeof(string) == type
            );

        public override string Operator => OperationName;

        public ContainsExpression(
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
            
            // Example: actual "abcdef" and expected "cd" give index 2, so the result is true. An
            // empty expected string matches at index 0.
            return actualValue.IndexOf(expectedValue, StringComparison.Ordinal) >= 0;
        }
    }
}
