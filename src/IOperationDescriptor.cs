/*
 * Names an operation, its expression type, and a predicate that tells which value types it
 * supports.
 */
using System;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface IOperationDescriptor
    {
        string Operation { get; }

        Type OperationType { get; }

        Func<Type, bool> SupportsType { get; }
    }
}
