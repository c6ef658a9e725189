/*
 * Answers attribute lookups for one fixed context object. It finds the provider registered under
 * the key and asks it for the value, and a key with no provider gives null.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public class RegistryLookup<TContext> : IExpressionLookup
    {
        private readonly TContext _context;
        private readonly IReadOnlyDictionary<AttributeKey, IAttributeValueProvider<TContext>> _valueProviders;

        public RegistryLookup(TContext context, IReadOnlyDictionary<AttributeKey, IAttributeValueProvider<TContext>> valueProviders)
        {
            _context = context;
            _valueProviders = valueProviders;
        }

        public object Evaluate(AttributeKey attributeKey, IReadOnlyList<object> parameterValues)
        {
            // Only the key's Name reaches the provider, so ObjectPropertyProvider finds the
            // property by name alone, whatever the group.
            return _valueProviders.TryGetValue(attributeKey, out var valueProvider) 
                ? valueProvider.Lookup(attributeKey.Name, parameterValues, _context) : null;
        }
    }
}
