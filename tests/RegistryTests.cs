/*
 * Checks which properties become attributes and how a single property is chosen by name. It also
 * checks that configuration and self-describing attributes land in the registry's dictionaries.
 */
using Norritro.Modules.CriteriaBuilder.Validation;
using System.Linq;
using Xunit;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void PropertyAttributesTakeSupportedTypesUnwrapAndSkipTheRest()
        {
            var attributes = new CriteriaAttributeRegistry<Person>().WithPropertyAttributes().Attributes;

            // Height's int? is unwrapped to Int32 and Tags' List<string> to String, while the Uri
            // property Home is left out; the rest keep their declared order.
            Assert.Equal(
                new[] { "Name:String", "Age:Int32", "Active:Boolean", "Day:DayOfWeek", "Born:DateTime", "Height:Int32", "Tags:String" },
                attributes.Values.Select(a => $"{a.Name}:{a.ValueType.Name}"));
            Assert.All(attributes.Values, a => Assert.Equal("Person", a.GroupingKey));
        }

        [Fact]
        public void PropertyAttributeIsTakenByExactName()
        {
            Assert.Equal(new[] { "Age" }, new CriteriaAttributeRegistry<Person>().WithPropertyAttribute("Age").Attributes.Keys.Select(k => k.Name));
            // The name must match exactly, so "age" finds nothing, and Home is refused for its
            // type.
            Assert.Empty(new CriteriaAttributeRegistry<Person>().WithPropertyAttribute("age").WithPropertyAttribute("Home").Attributes);
        }

        [Fact]
        public void ConfigureSetsSuggestersAndValidatorsBeforeDefaults()
        {
            var suggester = new ListSuggester("True");
            var requirement = new MaxLength(3);
            var key = new AttributeKey("Person", "Active");
            var registry = new CriteriaAttributeRegistry<Person>().WithAttribute(
                new AttributeDefinition("Active", "Person", typeof(bool)),
                new ObjectPropertyProvider<Person>(),
                e => e.WithValueSuggester(suggester).WithParameterSuggester("Since", suggester).WithValidation(new[] { requirement }));

            Assert.Same(suggester, registry.ValueSuggesters[key]);
            // The parameter suggester is stored under "Since" and found with "since", so parameter
            // names match ignoring case.
            Assert.Same(suggester, registry.ParameterSuggester(key, "since"));
            Assert.Same(requirement, registry.Validators[key].Single());
            // Lookups still work after configuration: Ada is active, so Equals true holds.
            Assert.True(Fixtures.Evaluate(new Expressions.EqualsExpression("Active", "Person", null, true), Fixtures.Ada, registry));
        }

        [Fact]
        public void CriteriaAttributeKeepsItsSuggesters()
        {
            var attribute = new TaggedAttribute();
            var key = new AttributeKey("Extra", "Tagged");
            var registry = new CriteriaAttributeRegistry<Person>().WithAttribute(attribute);

            // An attribute that is its own provider brings its value suggester, its parameter
            // suggesters and itself as the value provider.
            Assert.Same(attribute.AttributeValueSuggester, registry.ValueSuggesters[key]);
            Assert.Same(attribute.ParameterSuggesters["Tag"], registry.ParameterSuggester(key, "Tag"));
            Assert.Same(attribute, registry.ValueProviders[key]);
        }
    }
}
