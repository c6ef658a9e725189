/*
 * Describes one attribute parameter: its name, input type, suggested values and validation
 * entries.
 */
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Schema
{
    public class ParameterSchema
    {
        public string Name { get; }
        public string InputType { get; }
        public IEnumerable<string> Values { get; }
        public IEnumerable<ValidationSchema> Validation { get; }

        public ParameterSchema(
            string name,
            string inputType,
            IEnumerable<string> values,
            IEnumerable<ValidationSchema> validation
        )
        {
            Name = name;
            InputType = inputType;
            Values = values ?? Enumerable.Empty<string>();
            // Stored as given, so Validation can be null, unlike Values, which falls back to an
            // empty sequence.
            Validation = validation;
        }
    }
}
