/*
 * Keeps one entry per AttributeKey. An entry is built from a definition plus a value provider,
 * from a criteria attribute, or from public properties of TContext found by reflection. Each
 * registration builds the entry, runs the optional configure callback, adds a default suggester
 * for bool or enum types, then stores it. Registering again under a key that compares equal
 * replaces the earlier entry. The four dictionary properties build a new snapshot from the entries
 * on every read, so a snapshot taken earlier does not show later registrations.
 */
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using Norritro.Modules.CriteriaBuilder.Validation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder
{
    public class CriteriaAttributeRegistry<TContext> : ICriteriaAttributeRegistry<TContext>
    {
        /// <summary>
        /// Uses AttributeKey's own equality, so group and name match ignoring case.
        /// </summary>
        private readonly IDictionary<AttributeKey, AttributeRegistryEntry<TContext>> _attributes = new Dictionary<AttributeKey, AttributeRegistryEntry<TContext>>();

        public IReadOnlyDictionary<AttributeKey, IAttributeDefinition> Attributes
        {
            get
            {
                return new ReadOnlyDictionary<AttributeKey, IAttributeDefinition>(_attributes.Where(kv => kv.Value.Definition != null)
                                                                                             .ToDictionary(kv => kv.Key, kv => kv.Value.Definition));
            }
        }

        public IReadOnlyDictionary<AttributeKey, IAttributeValueProvider<TContext>> ValueProviders
        {
            get
            {
                return new ReadOnlyDictionary<AttributeKey, IAttributeValueProvider<TContext>>(_attributes.Where(kv => kv.Value.ValueProvider != null)
                                                                                                           .ToDictionary(kv => kv.Key, kv => kv.Value.ValueProvider));
            }
        }

        public IReadOnlyDictionary<AttributeKey, IAttributeValueSuggester> ValueSuggesters
        {
            get
            {
                return new ReadOnlyDictionary<AttributeKey, IAttributeValueSuggester>(_attributes.Where(kv => kv.Value.ValueSuggester != null)
                                                                                                 .ToDictionary(kv => kv.Key, kv => kv.Value.ValueSuggester));
            }
        }

        public IReadOnlyDictionary<AttributeKey, IEnumerable<IAttributeRequirement>> Validators
        {
            // Entries with null or empty rules are left out, so a failed lookup means the
            // attribute has no rules.
            get { return new ReadOnlyDictionary<AttributeKey, IEnumerable<IAttributeRequirement>>(_attributes.Where(kv => kv.Value.Validators?.Any() ?? false).ToDictionary(kv => kv.Key, kv => kv.Value.Validators)); }
        }

        public IAttributeValueSuggester ParameterSuggester(AttributeKey attributeKey, string parameterName)
        {
            // Returns null when either the attribute key or the parameter name is unknown. Callers
            // treat null as no suggestions.
            return _attributes.TryGetValue(attributeKey, out var entry)
                && entry.ParameterSuggesters.TryGetValue(parameterName, out var suggester) ? suggester : null;
        }

        public ICriteriaAttributeRegistry<TContext> WithPropertyAttributes()
        {
            // Properties whose type BuildAttributeDefinition rejects are skipped. Each remaining
            // property is registered in turn under the TContext type name, with its own
            // ObjectPropertyProvider. With no usable properties, Aggregate returns the seed, which
            // is this registry unchanged.
            return typeof(TContext).GetProperties().Select(p => BuildAttributeDefinition(p.Name, p.PropertyType))
                                                   .Where(p => p != null)
                                                   .Aggregate((ICriteriaAttributeRegistry<TContext>)this, (builder, attribute) => builder.WithAttribute(attribute, new ObjectPropertyProvider<TContext>()));
        }

        public ICriteriaAttributeRegistry<TContext> WithPropertyAttribute(string name)
        {
            // Matches the name exactly and case-sensitively. An unknown name or an unsupported
            // property type leaves the registry unchanged.
            var prop = typeof(TContext).GetProperties().FirstOrDefault(p => p.Name.Equals(name));
            if (prop == null)
                return this;
            var attribute = BuildAttributeDefinition(prop.Name, prop.PropertyType);
            if (attribute == null)
                return this;
            return WithAttribute(attribute, new ObjectPropertyProvider<TContext>());
        }

        public ICriteriaAttributeRegistry<TContext> WithAttribute(IAttributeDefinition attribute,
                                                                  IAttributeValueProvider<TContext> valueProvider)
        {
            return WithAttribute(attribute, valueProvider, null);
        }

        public ICriteriaAttributeRegistry<TContext> WithAttribute(IAttributeDefinition attribute,
                                                                  IAttributeValueProvider<TContext> valueProvider,
                                                                  Action<AttributeRegistryEntry<TContext>> configure)
        {
            if (attribute == null)
                throw new ArgumentNullException(nameof(attribute));
            if (valueProvider == null)
                throw new ArgumentNullException(nameof(valueProvider));

            var entry = new AttributeRegistryEntry<TContext>(attribute, valueProvider);
            // The callback runs before the defaults are applied, so a suggester set here is kept
            // and is not replaced by the bool or enum default.
            configure?.Invoke(entry);

            // Indexer assignment, so an existing entry under an equal key is overwritten without
            // error.
            _attributes[new AttributeKey(attribute.GroupingKey, attribute.Name)] = AddDefaultValueSuggester(attribute, entry);

            return this;
        }

        public ICriteriaAttributeRegistry<TContext> WithAttribute(ICriteriaAttribute<TContext> criteriaAttribute)
        {

            if (criteriaAttribute == null)
                throw new ArgumentNullException(nameof(criteriaAttribute));

            // The attribute's own suggester, when it has one, takes priority over the type-based
            // default.
            var entry = new AttributeRegistryEntry<TContext>(criteriaAttribute);

            _attributes[new AttributeKey(criteriaAttribute.GroupingKey, criteriaAttribute.Name)] = AddDefaultValueSuggester(criteriaAttribute, entry);
            return this;
        }

        public ICriteriaAttributeRegistry<TContext> WithAttribute(ICriteriaAttribute<TContext> criteriaAttribute,
                                                                  Action<AttributeRegistryEntry<TContext>> configure)
        {
            if (criteriaAttribute == null)
                throw new ArgumentNullException(nameof(criteriaAttribute));

            var entry = new AttributeRegistryEntry<TContext>(criteriaAttribute);

            configure?.Invoke(entry);

            _attributes[new AttributeKey(criteriaAttribute.GroupingKey, criteriaAttribute.Name)] = AddDefaultValueSuggester(criteriaAttribute, entry);
            return this;
        }

        private AttributeRegistryEntry<TContext> AddDefaultValueSuggester(IAttributeDefinition attribute, AttributeRegistryEntry<TContext> entry)
        {
            // A default is added only when no suggester is set yet. Bool gets True/False and an
            // enum gets its member names. Any other type keeps no suggester, which later makes the
            // schema show a non-dropdown hint.
            if (entry.ValueSuggester == null)
            {
                if (attribute.ValueType == typeof(Boolean))
                {
                    return entry.WithValueSuggester(new BooleanValueSuggester());
                }
                else if (attribute.ValueType.IsEnum)
                {
                    return entry.WithValueSuggester(new EnumValueSuggester(attribute.ValueType));
                }
            }

            return entry;
        }

        /// <summary>
        /// Turns a property type into a definition grouped under TContext's type name, or returns
        /// null. Primitive, enum, string and DateTime types are accepted directly. A generic
        /// enumerable is replaced by its first type argument, and Nullable is unwrapped, recursing
        /// each time. For example, List&lt;DateTime?&gt; becomes DateTime?, then DateTime. Any
        /// other type, including decimal and nested classes, gives null.
        /// </summary>
        private AttributeDefinition BuildAttributeDefinition(string name, Type propertyType)
        {
            if (propertyType.IsPrimitive ||
                propertyType.IsEnum ||
                propertyType == typeof(string) ||
                propertyType == typeof(DateTime))
            {
                return new AttributeDefinition(name, typeof(TContext).Name, propertyType);
            }
            if (typeof(IEnumerable).IsAssignableFrom(propertyType) && propertyType.GenericTypeArguments.Length > 0)
            {
                return BuildAttributeDefinition(name, propertyType.GenericTypeArguments[0]);
            }

            var underlyingPropertyType = Nullable.GetUnderlyingType(propertyType);
            if (underlyingPropertyType != null)
            {
                return BuildAttributeDefinition(name, underlyingPropertyType);
            }

            return null;
        }
    }
}
