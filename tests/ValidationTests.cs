/*
 * Checks that an entered value passes the requirements configured for its attribute only when it
 * meets every one of them.
 */
using Norritro.Modules.CriteriaBuilder.Validation;
using System.Linq;
using Xunit;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// For Age, "4.5e1" reads as 45 and passes, while "-1", 151, text and null fail. For Name,
        /// lengths 2 to 10 pass, so "A" (1) and "Ada Lovelace" (12) fail, as does null.
        /// </summary>
        [Theory]
        [InlineData("Age", "42", true)]
        [InlineData("Age", "4.5e1", true)]
        [InlineData("Age", "abc", false)]
        [InlineData("Age", "-1", false)]
        [InlineData("Age", 151, false)]
        [InlineData("Age", null, false)]
        [InlineData("Name", "Al", true)]
        [InlineData("Name", "A", false)]
        [InlineData("Name", "Ada Lovelace", false)]
        [InlineData("Name", null, false)]
        public void EnteredValueMeetsEveryRequirement(string attribute, object value, bool expected)
        {
            var registry = new CriteriaAttributeRegistry<Person>()
                .WithAttribute(new AttributeDefinition("Age", "Person", typeof(int)), new ObjectPropertyProvider<Person>(),
                               e => e.WithValidation(new IAttributeRequirement[] { new IsNumeric(), new MinValue(0), new MaxValue(150) }))
                .WithAttribute(new AttributeDefinition("Name", "Person", typeof(string)), new ObjectPropertyProvider<Person>(),
                               e => e.WithValidation(new IAttributeRequirement[] { new MinLength(2), new MaxLength(10) }));

            // All passes only if each requirement's Validate returns true.
            Assert.Equal(expected, registry.Validators[new AttributeKey("Person", attribute)].All(r => r.Validate(value)));
        }
    }
}
