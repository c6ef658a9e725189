/*
 * Read-only description of one attribute in a criteria schema: its names, input type, operation
 * names, suggested values, validation entries and parameter schemas.
 */
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Schema
{
    public class AttributeSchema
    {
        public string Name { get; }

        public string DisplayName { get; }

        public string GroupingKey { get; }

        public string InputType { get; }

        public IEnumerable<string> Operations { get; }

        public IEnumerable<string> Values { get; }

        public IEnumerable<ValidationSchema> Validation { get; }

        public IEnumerable<ParameterSchema> Parameters { get; }

        public AttributeSchema(
            string name,
            string displayName,
            string groupingKey,
            string inputType,
            IEnumerable<string> operations,
            IEnumerable<string> values,
            IEnumerable<ValidationSchema> validation,
            IEnumerable<ParameterSchema> parameters
        )
        {
            Name = name;
            DisplayName = displayName;
            GroupingKey = groupingKey;
            InputType = inputType;
            // A null collection becomes an empty sequence, so readers can enumerate it without a
            // null check. Sequences that are not null are stored as passed, not copied. The string
            // properties are stored as given and may be null.
            Operations = operations ?? Enumerable.Empty<string>();
            Values = values ?? Enumerable.Empty<string>();
            Validation = validation ?? Enumerable.Empty<ValidationSchema>();
            Parameters = parameters ?? Enumerable.Empty<ParameterSchema>();
        }
    }
}
