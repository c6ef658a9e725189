/*
 * Turns the registered attributes into a CriteriaSchema for an editor. Each attribute gets its
 * names, grouping, a type hint, the operations allowed for its value type, suggested values,
 * validation rules and parameters. Registry data for an attribute is found by rebuilding its
 * AttributeKey from GroupingKey and Name. Operations come from the operation registry by value
 * type. SchemaType reports the TContext type name.
 */
using Norritro.Modules.CriteriaBuilder.Schema;
using Norritro.Modules.CriteriaBuilder.Validation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder
{
    public class CriteriaSchemaProvider<TContext> : ICriteriaSchemaProvider<TContext>, ICriteriaSchemaProvider
    {
        private readonly ICriteriaAttributeRegistry<TContext> _attributeRegistry;
        private readonly IOperationRegistry _operationRegistry;

        public string SchemaType => typeof(TContext).Name;

        public CriteriaSchemaProvider(ICriteriaAttributeRegistry<TContext> attributeRegistry, IOperationRegistry operationRegistry)
        {
            _attributeRegistry = attributeRegistry;
            _operationRegistry = operationRegistry;
        }

        public CriteriaSchema GetSchema()
        {
            // Builds one AttributeSchema per entry in the registry's current Attributes snapshot.
            return new CriteriaSchema(_attributeRegistry.Attributes.Select(kv => ToAttributeSchema(kv.Value)));
        }

        private AttributeSchema ToAttributeSchema(IAttributeDefinition attribute)
        {
            // Values are fetched once and used both for the type hint and as the listed
            // suggestions, so the two always agree.
            var values = SuggestAttributeValues(attribute);

            return new AttributeSchema(attribute.Name,
                                       attribute.DisplayName,
                                       attribute.GroupingKey,
                                       GetTypeHint(attribute.ValueType, values),
                                       GetOperations(attribute.ValueType),
                                       values,
                                       GetValidators(attribute),
                                       attribute.Parameters?.Select(p => BuildParameter(attribute, p)));
        }

        private IEnumerable<string> SuggestAttributeValues(IAttributeDefinition attribute)
        {
            // ValueSuggesters builds a new dictionary on every access, so this builds one per
            // attribute. Without a suggester, the result is an empty list.
            return _attributeRegistry.ValueSuggesters.TryGetValue(new AttributeKey(attribute.GroupingKey, attribute.Name), 
                                                                  out var suggestor) 
                ? suggestor.SuggestedValues() : Enumerable.Empty<string>();
        }

        private IEnumerable<string> GetOperations(Type valueType)
        {
            return _operationRegistry.SupportedOperations(valueType);
        }

        private IEnumerable<ValidationSchema> GetValidators(IAttributeDefinition attribute)
        {
            return _attributeRegistry.Validators.TryGetValue(new AttributeKey(attribute.GroupingKey, attribute.Name),
                                                             out var validators) 
                ? validators.Select(r => new ValidationSchema(r.Type, r.Value))
                : Enumerable.Empty<ValidationSchema>();
        }

        private ParameterSchema BuildParameter(IAttributeDefinition attribute, AttributeParameter parameter)
        {
            // A missing suggester gives an empty list. Parameters never get validation rules here.
            var suggestedValues = _attributeRegistry
                .ParameterSuggester(new AttributeKey(attribute.GroupingKey, attribute.Name), parameter.Name)?
                .SuggestedValues() 
                ?? Enumerable.Empty<string>();
            return new ParameterSchema(parameter.Name,
                                       GetTypeHint(parameter.ValueType, suggestedValues),
                                       suggestedValues,
                                       Enumerable.Empty<ValidationSchema>());
        }

        private string GetTypeHint(Type valueType, IEnumerable<string> values)
        {
            // The order of checks matters. Any suggestions win, so a bool or enum attribute with
            // its default suggester gets "dropdown". Without suggestions, int gives "numeric",
            // DateTime gives "datepicker", and string or a type IsNumeric rejects, such as float,
            // gives "text".
            if (values.Any())
            {
                return "dropdown";
            }
            if (valueType.IsNumeric())
            {
                return "numeric";
            }
            if (typeof(DateTime) == valueType)
            {
                return "datepicker";
            }
            return "text";
        }
    }
}
