/*
 * Describes an attribute that criteria can test: its name, display name, grouping key, value type
 * and parameters.
 */
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface IAttributeDefinition
    {
        string Name { get; }

        string DisplayName { get; }

        string GroupingKey { get; }

        Type ValueType { get; }

        IReadOnlyList<AttributeParameter> Parameters { get; }
    }
}
