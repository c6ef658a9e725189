/*
 * Checks which operations each value type gets from the operation registry. It also checks what
 * the schema says of each attribute's input type, fixed values, operations, validation and
 * parameters.
 */
using Norritro.Modules.CriteriaBuilder.Expressions;
using Norritro.Modules.CriteriaBuilder.Validation;
using System;
using System.Linq;
using Xunit;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class SchemaTests
    {
        [Fact]
        public void OperationsFollowTheValueType()
        {
            var operations = Fixtures.Operations();

            // DateTime gets the ordering comparisons but none of the text operations; string gets
            // the text operations but no ordering.
            Assert.Equal(new[] { "equals", "not equals", "greater than", "greater than or equal to", "less than", "less than or equal to", "in list" },
                         operations.SupportedOperations(typeof(DateTime)));
            Assert.Equal(new[] { "equals", "not equals", "contains", "like", "wildcard", "in list" },
                         operations.SupportedOperations(typeof(string)));
            // Names match ignoring case, and an unknown name gives null.
            Assert.Equal(typeof(GreaterThanExpression), operations.OperationTypeByName("Greater Than"));
            Assert.Null(operations.OperationTypeByName("between"));
        }

        [Fact]
        public void SchemaDescribesEachAttribute()
        {
            // Name is registered again, this time with a validation; ToDictionary throws on a
            // repeated name, so the schema must list Name once.
            var registry = Fixtures.Registry().WithAttribute(new AttributeDefinition("Name", "Person", typeof(string)),
                                                             new ObjectPropertyProvider<Person>(),
                                                             e => e.WithValidation(new[] { new MaxLength(20) }));
            var schema = new CriteriaSchemaProvider<Person>(registry, Fixtures.Operations()).GetSchema()
                .AvailableAttributes.ToDictionary(a => a.Name);

            // In attribute order: text for Name and Tags, numeric for Age and Height, dropdown for
            // the bools Active and Tagged and for the enum Day, and datepicker for Born.
            Assert.Equal("text numeric dropdown dropdown datepicker numeric text dropdown",
                         string.Join(" ", schema.Values.Select(a => a.InputType)));
            Assert.Equal(new[] { "True", "False" }, schema["Active"].Values);
            Assert.Equal(Enum.GetNames(typeof(DayOfWeek)), schema["Day"].Values);
            Assert.Contains("less than", schema["Age"].Operations);
            Assert.DoesNotContain("less than", schema["Name"].Operations);
            var validation = Assert.Single(schema["Name"].Validation);
            Assert.Equal(("MaxLength", (object)20), (validation.Type, validation.Value));
            var parameter = Assert.Single(schema["Tagged"].Parameters);
            Assert.Equal(("Tag", "dropdown"), (parameter.Name, parameter.InputType));
            // The Tag parameter's values come from TaggedAttribute's suggester.
            Assert.Equal(new[] { "vip", "math" }, parameter.Values);
        }
    }
}
