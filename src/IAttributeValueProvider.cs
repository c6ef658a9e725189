/*
 * Supplies the value of a named attribute, given its parameter values, for one context object.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface IAttributeValueProvider<TContext>
    {
        object Lookup(string name, IReadOnlyList<object> parameterValues, TContext context);
    }
}
