/*
 * Matches when the looked-up string fits a pattern in which * stands for any run of characters.
 * Both sides are lower-cased and trimmed before matching. The base class runs both sides through
 * its string conversion, and Compare builds an anchored regular expression from the pattern on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class WildcardExpression : ScalarComparisonExpression
    {
        public const string OperationName = "wildcard";

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<WildcardExpression>(
                            OperationName,
                            type => typeof(string) == type
            );

        public override string Operator => OperationName;

        public WildcardExpression(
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

            // Escape makes every regex metacharacter literal and turns * into \*, which is then
            // replaced with .*. The ^ and $ anchors force a match of the whole string. Example:
            // "ab*" becomes ^ab.*$ and matches "ABC ".
            var wildcardExpression = new Regex("^" +
                  Regex.Escape(expectedValue.ToLower().Trim()).Replace("\\*", ".*") + "$");

            return wildcardExpression.IsMatch(actualValue.ToLower().Trim());
        }
    }
}
