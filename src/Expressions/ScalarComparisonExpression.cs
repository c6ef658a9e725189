/*
 * Shared base for operators that compare one attribute value with a configured value. The
 * constructor tries once to convert the configured value to the declared type. Build returns a
 * delegate that looks the attribute up through IExpressionLookup. When the result is a non-string
 * sequence, the delegate succeeds if any element matches. Each scalar and Value are converted to
 * the same target type, and then the Compare of the subclass decides.
 */
using Norritro.Conversion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Expressions
{
    public abstract class ScalarComparisonExpression : ICriteriaExpression
    {
        /// <summary>
        /// Null when no type was declared. In that case CompareScalar uses the runtime type of each
        /// actual value.
        /// </summary>
        private Type _attributeType;

        public abstract string Operator { get; }

        protected abstract bool Compare(
            object expected,
            object actual
        );

        public string AttributeName { get; }

        public string GroupKey { get; }

        public IReadOnlyList<object> ParameterValues { get; }

        public object Value { get; }

        protected ScalarComparisonExpression(
            string attributeName,
            string groupKey,
            IReadOnlyList<object> parameterValues,
            object value,
            Type valueType = null
        )
        {
            AttributeName = attributeName;
            GroupKey = groupKey;
            ParameterValues = parameterValues ?? new List<object>();
            _attributeType = valueType;
            // With no declared type, or when the conversion fails, Value keeps the configured
            // value as passed.
            Value = _attributeType != null
                             && value.TryChangeType(_attributeType, out var convertedValue)
                                ? convertedValue
                                : value;
        }

        public virtual Func<bool> Build(IExpressionLookup lookup)
        {
            return () =>
            {
                var actual = lookup.Evaluate(new AttributeKey(GroupKey, AttributeName), ParameterValues);

                // A string is also IEnumerable, so it is checked first and compared whole, not
                // character by character.
                if (!(actual is string) && actual is IEnumerable listValues)
                    return CompareEnumerable(listValues);

                return CompareScalar(actual);
            };
        }

        private bool CompareEnumerable(IEnumerable rawValue)
        {
            // An empty sequence gives false.
            return rawValue?.Cast<object>()?.Any(v => CompareScalar(v)) == true;
        }

        private bool CompareScalar(object rawValue)
        {
            var valueType = _attributeType ?? rawValue?.GetType();

            // The checks short-circuit: if either conversion fails, Compare is skipped and the
            // result is false.
            return rawValue.TryChangeType(valueType, out var actualValue, ConvertFlags.AllowDowncast)
                    && Value.TryChangeType(valueType, out var expectedValue, ConvertFlags.AllowDowncast)
                    && Compare(expectedValue, actualValue);
        }
    }
}
