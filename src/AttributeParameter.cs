/*
 * Names one extra argument that an attribute takes and the type of its value.
 */
using System;

namespace Norritro.Modules.CriteriaBuilder
{
    public class AttributeParameter
    {
        public string Name { get; }
        public Type ValueType { get; }

        public AttributeParameter(string name, Type valueType)
        {
            Name = name;
            ValueType = valueType;
        }
    }
}
