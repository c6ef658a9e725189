/*
 * Collects attributes for a context type and exposes their definitions, value providers, value
 * suggesters and validators as dictionaries keyed by AttributeKey. Each With method returns a
 * registry, so registrations can be chained. The overloads that take an Action let the caller
 * configure the AttributeRegistryEntry of that attribute.
 */
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using Norritro.Modules.CriteriaBuilder.Validation;
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface ICriteriaAttributeRegistry<TContext>
    {
        IReadOnlyDictionary<AttributeKey, IAttributeDefinition> Attributes { get; }

        IReadOnlyDictionary<AttributeKey, IAttributeValueProvider<TContext>> ValueProviders { get; }

        IReadOnlyDictionary<AttributeKey, IAttributeValueSuggester> ValueSuggesters { get; }

        IReadOnlyDictionary<AttributeKey, IEnumerable<IAttributeRequirement>> Validators { get; }

        /// <summary>
        /// Returns the suggester for one named parameter of the given attribute.
        /// </summary>
        IAttributeValueSuggester ParameterSuggester(AttributeKey attributeKey, string parameterName);

        ICriteriaAttributeRegistry<TContext> WithPropertyAttributes();
        ICriteriaAttributeRegistry<TContext> WithPropertyAttribute(string name);
        /// <summary>
        /// Takes the definition and the value provider as separate objects, so they need not be one
        /// ICriteriaAttribute.
        /// </summary>
        ICriteriaAttributeRegistry<TContext> WithAttribute(
            IAttributeDefinition attribute,
            IAttributeValueProvider<TContext> valueProvider
        );

        ICriteriaAttributeRegistry<TContext> WithAttribute(IAttributeDefinition attribute, IAttributeValueProvider<TContext> valueProvider, Action<AttributeRegistryEntry<TContext>> configure );

        ICriteriaAttributeRegistry<TContext> WithAttribute(ICriteriaAttribute<TContext> criteriaAttribute);

        ICriteriaAttributeRegistry<TContext> WithAttribute(ICriteriaAttribute<TContext> criteriaAttribute, Action<AttributeRegistryEntry<TContext>> configure);
    }
}
