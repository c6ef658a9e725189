/*
 * Describes one attribute by name, optional grouping key, value type and parameter list, all fixed
 * at construction. The three shorter constructors forward to the four-argument one and pass null
 * for any grouping key or parameter list they leave out. A null parameter list becomes an empty
 * list, so Parameters is never null.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public class AttributeDefinition : IAttributeDefinition
    {
        public string Name { get; }
        /// <summary>
        /// Virtual so a subclass can show a different label. The registry still keys attributes by
        /// Name.
        /// </summary>
        public virtual string DisplayName => Name;
        public string GroupingKey { get; }
        public Type ValueType { get; }

        public IReadOnlyList<AttributeParameter> Parameters { get; }

        public AttributeDefinition(string name, Type valueType) : this(name, null, valueType, null)
        {
        }

        public AttributeDefinition(string name, string groupingKey, Type valueType) : this(name, groupingKey, valueType, null)
        {
        }

        public AttributeDefinition(string name, Type valueType, IReadOnlyList<AttributeParameter> parameters) : this(name, null, valueType, parameters)
        {
        }

        public AttributeDefinition(string name, string groupingKey, Type valueType, IReadOnlyList<AttributeParameter> parameters)
        {
            Name = name;
            GroupingKey = groupingKey;
            ValueType = valueType;
            Parameters = parameters ?? new List<AttributeParameter>();
        }
    }
}
