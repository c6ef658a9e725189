/*
 * Stores operation descriptors by name, ignoring case. SupportedOperations returns the names whose
 * predicate accepts a value type, and the predicates run again each time the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder
{
    public class OperationRegistry : IOperationRegistry
    {
        private IDictionary<string, IOperationDescriptor> _operations =
            new Dictionary<string, IOperationDescriptor>(StringComparer.OrdinalIgnoreCase);

        public IEnumerable<string> SupportedOperations(Type valueType)
        {
            return _operations.Values.Where(o => o.SupportsType(valueType)).Select(o => o.Operation);
        }

        public Type OperationTypeByName(string operationName)
        {
            // An unknown name gives null rather than throwing.
            if (_operations.TryGetValue(operationName, out var descriptor))
            {
                return descriptor.OperationType;
            }
            return null;
        }

        public void AddOperation(IOperationDescriptor descriptor)
        {
            // This will overwrite existing operations if the operation name is duplicated
            _operations[descriptor.Operation] = descriptor;
        }
    }
}
