/*
 * Registers operation descriptors, maps an operation name to its expression type, and lists the
 * operations usable for a value type.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface IOperationRegistry
    {
        void AddOperation(IOperationDescriptor descriptor);

        Type OperationTypeByName(string operationName);

        IEnumerable<string> SupportedOperations(Type valueType);
    }
}
