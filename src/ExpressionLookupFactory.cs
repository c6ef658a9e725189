/*
 * Builds a RegistryLookup for one context object from the registry's current value providers. The
 * providers are copied into a new dictionary that also uses AttributeKey equality. Only the first
 * provider for each equal key is kept, so a second equal key cannot make Add throw.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public class ExpressionLookupFactory<TContext> : IExpressionLookupFactory<TContext>
    {
        private readonly ICriteriaAttributeRegistry<TContext> _attributeRegistry;

        public ExpressionLookupFactory(ICriteriaAttributeRegistry<TContext> attributeRegistry)
        {
            _attributeRegistry = attributeRegistry;
        }

        public IExpressionLookup ResolveLookup(TContext context)
        {
            var valueProviders = new Dictionary<AttributeKey, IAttributeValueProvider<TContext>>();
            foreach (var keyValue in _attributeRegistry.ValueProviders)
            {
                if (!valueProviders.ContainsKey(keyValue.Key))
                {
                    valueProviders.Add(keyValue.Key, keyValue.Value);
                }
            }

            return new RegistryLookup<TContext>(context, valueProviders);
        }
    }
}
