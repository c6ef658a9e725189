/*
 * Matches when the string form of the looked-up attribute is one of a set of allowed values. The
 * values come either as a sequence or as a comma-separated string. The constructor turns both
 * forms into a string set and a joined Value string. The built delegate looks the attribute up on
 * each call and tests membership with case-sensitive string equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public class InListExpression : ICriteriaExpression
    {
        public const string OperationName = "in list";
        public const string Separator = ",";

        private readonly HashSet<string> _valueSet = new HashSet<string>();

        public static IOperationDescriptor Specification =>
            new OperationDescriptor<InListExpression>(
                            OperationName,
                            type => true
            );

        public string Operator => OperationName;

        public string GroupKey { get; }

        public string AttributeName { get; }

        public IReadOnlyList<object> ParameterValues { get; }

        public string Value { get; }

        public Type AttributeType { get; }

        public InListExpression(
            string attributeName,
            string groupKey,
            IReadOnlyList<object> parameterValues,
            object value
        )
        {
            AttributeName = attributeName;
            GroupKey = groupKey;
            ParameterValues = parameterValues ?? new List<object>();

            // A string is also IEnumerable of char, so it is sent to the comma-split path instead.
            if (value is IEnumerable valueList && !(value is string))
            {
                var valueStringList = valueList?.Cast<object>()?.Select(v => v.ToString()) ?? Enumerable.Empty<string>();
                _valueSet = new HashSet<string>(valueStringList);
                // Value is joined from the set, so each item appears once. Items are not trimmed
                // in this branch.
                Value = string.Join(Separator, _valueSet);
            }
            else
            {
                Value = value?.ToString();
                // Example: "a, b,,c" splits into "a", " b" and "c", with the empty entry dropped,
                // and trims to {a, b, c}. A null value gives an empty set.
                var valueStringList = (Value?.Split(new [] { Separator }, StringSplitOptions.RemoveEmptyEntries))
                                        ?.Select(s => s.Trim()) ?? Enumerable.Empty<string>();
                _valueSet = new HashSet<string>(valueStringList);
            }
        }

        public Func<bool> Build(IExpressionLookup lookup)
        {
            return () =>
            {
                var actual = lookup.Evaluate(new AttributeKey(GroupKey, AttributeName), ParameterValues);

                // The test uses ToString of the actual value, so 5 matches "5". A null actual
                // value matches nothing the split path produces.
                return _valueSet.Contains(actual?.ToString());
            };
        }
    }
}
