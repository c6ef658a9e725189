/*
 * A criteria node with an operator name and a Build step that yields a bool delegate.
 */
using System;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface ICriteriaExpression
    {
        string Operator { get; }

        Func<bool> Build(IExpressionLookup lookup);
    }
}
