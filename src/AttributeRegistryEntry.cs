/*
 * Holds everything the registry keeps for one attribute. That is its definition, the provider that
 * reads its value from a context object, any validation rules, an optional value suggester and
 * suggesters for each parameter. The criteria-attribute constructor fills most of these from the
 * attribute itself, which serves as both definition and provider. The With methods change this
 * same instance and return it so calls can be chained. This includes calls inside the configure
 * callbacks that the registry runs before storing the entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norritro.Modules.CriteriaBuilder.ValueSuggestion;
using Norritro.Modules.CriteriaBuilder.Validation;

namespace Norritro.Modules.CriteriaBuilder
{
    public class AttributeRegistryEntry<TContext>
    {
        public IAttributeDefinition Definition { get; }

        public IAttributeValueProvider<TContext> ValueProvider { get; }

        public IEnumerable<IAttributeRequirement> Validators { get; private set; } = Enumerable.Empty<IAttributeRequirement>();

        public IAttributeValueSuggester ValueSuggester { get; private set; }

        /// <summary>
        /// Parameter names match ignoring case. The criteria constructor may swap in the
        /// attribute's own dictionary, and that dictionary's comparer then applies instead.
        /// </summary>
        public IDictionary<string, IAttributeValueSuggester> ParameterSuggesters { get; } = new Dictionary<string, IAttributeValueSuggester>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Creates a new entry for an attribute that is not a criteria attribute. Ensure all necessary parameter 
        /// suggesters are specified before any should be used.
        /// </summary>
        public AttributeRegistryEntry(IAttributeDefinition attribute, IAttributeValueProvider<TContext> valueProvider)
        {
            Definition = attribute;
            ValueProvider = valueProvider;
        }

        /// <summary>
        /// Creates a new entry for a criteria attribute. All criteria parameter suggesters are already added, but more
        /// may be added if needed.
        /// </summary>
        public AttributeRegistryEntry(ICriteriaAttribute<TContext> criteriaAttribute)
        {
            Definition = criteriaAttribute;
            ValueProvider = criteriaAttribute;
            ValueSuggester = criteriaAttribute.AttributeValueSuggester;
            // Falls back to the empty dictionary when the attribute supplies none, so this
            // property is not null after construction.
            ParameterSuggesters = criteriaAttribute.ParameterSuggesters ?? ParameterSuggesters;
        }

        public AttributeRegistryEntry<TContext> WithValueSuggester(IAttributeValueSuggester suggester)
        {
            if (suggester == null)
                throw new ArgumentNullException(nameof(suggester));

            ValueSuggester = suggester;
            return this;
        }

        public AttributeRegistryEntry<TContext> WithParameterSuggester(string parameterName, IAttributeValueSuggester suggester)
        {
            if (parameterName == null)
                throw new ArgumentNullException(nameof(parameterName));
            if (suggester == null)
                throw new ArgumentNullException(nameof(suggester));

            // Goes through the collection Add, so on the default dictionary a second suggester for
            // a name already present throws ArgumentException instead of replacing the first.
            ParameterSuggesters.Add(new KeyValuePair<string, IAttributeValueSuggester>(parameterName, suggester));

            return this;
        }

        public AttributeRegistryEntry<TContext> WithValidation(IEnumerable<IAttributeRequirement> validators)
        {
            if (validators == null)
                throw new ArgumentNullException(nameof(validators));

            // Replaces any earlier rules rather than appending. The sequence is kept as given and
            // enumerated each time the registry reads it.
            Validators = validators;

            return this;
        }
    }
}
