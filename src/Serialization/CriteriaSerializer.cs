/*
 * Converts criteria expression trees to compact JSON and back, recursing through and/or branches
 * in both directions. Every other expression is handed to Json.NET whole, and on reading its type
 * is resolved through the operation registry. Both directions share one serializer instance, so
 * enum values round-trip.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Norritro.Modules.CriteriaBuilder.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Serialization
{
    /// <summary>
    /// Writes each expression as an object of its operator and public values, with and/or branches
    /// holding their operands. Reading creates each expression through the constructor whose
    /// parameters carry the names of those values, for the type the operation registry gives.
    /// </summary>
    public class CriteriaSerializer : ICriteriaSerializer
    {
        private const string OperatorProperty = "Operator";
        private const string OperandsProperty = "Operands";

        private readonly IOperationRegistry _operationRegistry;

        // Enum values are written as their names, which convert back to the enum when compared.
        private readonly JsonSerializer _serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            Converters = { new StringEnumConverter() }
        });

        public CriteriaSerializer(IOperationRegistry operationRegistry)
        {
            _operationRegistry = operationRegistry;
        }

        public string ToJson(ICriteriaExpression criteria)
        {
            return ToToken(criteria).ToString(Formatting.None);
        }

        public ICriteriaExpression FromJson(string criteriaJson)
        {
            try
            {
                return FromToken(JObject.Parse(criteriaJson));
            }
            catch (JsonException e)
            {
                // Json.NET failures, such as malformed text or values it cannot bind, come out as
                // CriteriaSerializationException with the original error as the inner exception.
                throw new CriteriaSerializationException("The criteria JSON cannot be read.", e);
            }
        }

        private JObject ToToken(ICriteriaExpression expression)
        {
            if (expression is CriteriaExpressionBranch branch)
            {
                // Operands go back through ToToken, so nested branches keep this Operator/Operands
                // shape at any depth.
                return new JObject(new JProperty(OperatorProperty, branch.Operator),
                                   new JProperty(OperandsProperty, new JArray(branch.Operands.Select(ToToken))));
            }
            return JObject.FromObject(expression, _serializer);
        }

        private ICriteriaExpression FromToken(JObject token)
        {
            // A missing or null Operator becomes an empty string, which matches neither branch
            // name and so falls through to the registry lookup.
            var operation = (string)token[OperatorProperty] ?? string.Empty;
            // Branch names compare case-insensitively, so an upper-case or lower-case spelling of
            // either name still reads back as that branch.
            if (operation.Equals(AndExpression.OperationName, StringComparison.OrdinalIgnoreCase))
            {
                return new AndExpression(FromOperands(token));
            }
            if (operation.Equals(OrExpression.OperationName, StringComparison.OrdinalIgnoreCase))
            {
                return new OrExpression(FromOperands(token));
            }

            var operationType = _operationRegistry.OperationTypeByName(operation)
                ?? throw new CriteriaSerializationException($"Unknown operator '{operation}'.");
            return (ICriteriaExpression)token.ToObject(operationType, _serializer);
        }

        private List<ICriteriaExpression> FromOperands(JObject token)
        {
            // Children<JObject> keeps only object elements, so anything else in the Operands array
            // is skipped rather than rejected.
            return token[OperandsProperty].Children<JObject>().Select(FromToken).ToList();
        }
    }
}
