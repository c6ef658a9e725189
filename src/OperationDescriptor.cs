/*
 * Pairs an operation name with the expression type that implements it and a predicate saying which
 * value types it accepts.
 */
using System;

namespace Norritro.Modules.CriteriaBuilder
{
    public class OperationDescriptor<TOperation> : IOperationDescriptor where TOperation : ICriteriaExpression
    {
        public string Operation { get; }
        public Type OperationType => typeof(TOperation);
        public Func<Type, bool> SupportsType { get; }

        public OperationDescriptor(string operation, Func<Type, bool> supportsType)
        {
            Operation = operation;
            SupportsType = supportsType;
        }
    }
}
