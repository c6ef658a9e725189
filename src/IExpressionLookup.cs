/*
 * Returns the value of the attribute found by key, for the given parameter values.
 */
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface IExpressionLookup
    {
        object Evaluate(AttributeKey attributeKey, IReadOnlyList<object> parameterValues);
    }
}
