/*
 * Checks how single comparisons, And/Or groups, collection properties, parameterised attributes,
 * key case and unregistered attributes evaluate against the fixture people. Every test goes
 * through Fixtures.Evaluate, which builds a fresh evaluator over the default registry unless a
 * test passes its own.
 */
using Norritro.Modules.CriteriaBuilder.Expressions;
using Xunit;
using static Norritro.Modules.CriteriaBuilder.Tests.Fixtures;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class EvaluationTests
    {
        /// <summary>
        /// Each case runs against Ada, aged 36 and born 1990-12-10. Values of another type are
        /// converted first: 36L and "35" compare as numbers, "Monday" as the enum and "True" as a
        /// bool. 1e20 is beyond int's range, and for it the cases expect both Equals and NotEquals
        /// to be false.
        /// </summary>
        public static TheoryData<ICriteriaExpression, bool> Comparisons => new TheoryData<ICriteriaExpression, bool>
        {
            { new EqualsExpression("Age", "Person", null, 36L), true },
            { new EqualsExpression("Age", "Person", null, 1e20), false },
            { new EqualsExpression("Day", "Person", null, "Monday"), true },
            { new EqualsExpression("Active", "Person", null, "True"), true },
            { new NotEqualsExpression("Name", "Person", null, "Ada"), true },
            { new NotEqualsExpression("Age", "Person", null, 36), false },
            { new NotEqualsExpression("Age", "Person", null, 1e20), false },
            { new GreaterThanExpression("Age", "Person", null, "35"), true },
            { new GreaterThanExpression("Age", "Person", null, 36), false },
            { new GreaterThanOrEqualsExpression("Born", "Person", null, "1990-12-10"), true },
            { new LessThanExpression("Born", "Person", null, "1990-12-10"), false },
            { new LessThanOrEqualsExpression("Height", "Person", null, 170.0), true },
            { new ContainsExpression("Name", "Person", null, "Love"), true },
            { new ContainsExpression("Name", "Person", null, "love"), false },
            { new ContainsExpression("Name", "Person", null, "\u200B"), false },
            { new LikeExpression("Name", "Person", null, " ada lovelace "), true },
            { new WildcardExpression("Name", "Person", null, "a*LACE"), true },
            { new WildcardExpression("Name", "Person", null, "a.a*"), false },
            { new InListExpression("Day", "Person", null, "Sunday, Monday"), true },
            { new InListExpression("Age", "Person", null, new[] { 35, 37 }), false },
        };

        /// <summary>
        /// Among the text cases, Contains is case-sensitive and finds no zero-width space. Like
        /// ignores case and surrounding spaces, Wildcard ignores case and takes the dot literally,
        /// and a comma-separated string serves as the list for InList.
        /// </summary>
        [Theory]
        [MemberData(nameof(Comparisons))]
        public void ComparisonsMatchAsTheirOperatorSays(ICriteriaExpression expression, bool expected)
        {
            Assert.Equal(expected, Evaluate(expression, Ada));
        }

        [Fact]
        public void AndNeedsAllOperandsAndOrAny()
        {
            // Ada is an adult but is not named Bob, so And fails and Or holds.
            var adult = new GreaterThanOrEqualsExpression("Age", "Person", null, 18);
            var bob = new EqualsExpression("Name", "Person", null, "Bob");

            Assert.False(Evaluate(new AndExpression(new ICriteriaExpression[] { adult, bob }), Ada));
            Assert.True(Evaluate(new OrExpression(new ICriteriaExpression[] { adult, bob }), Ada));
            Assert.True(Evaluate(new AndExpression(new ICriteriaExpression[] { adult, new OrExpression(new ICriteriaExpression[] { bob, adult }) }), Ada));
            // An empty And holds and an empty Or fails.
            Assert.True(Evaluate(new AndExpression(new ICriteriaExpression[0]), Ada));
            Assert.False(Evaluate(new OrExpression(new ICriteriaExpression[0]), Ada));
        }

        [Fact]
        public void CollectionMatchesWhenAnyItemMatches()
        {
            Assert.True(Evaluate(new EqualsExpression("Tags", "Person", null, "math"), Ada));
            // Contains tests each tag as text, so "ip" is found in "vip".
            Assert.True(Evaluate(new ContainsExpression("Tags", "Person", null, "ip"), Ada));
            Assert.False(Evaluate(new EqualsExpression("Tags", "Person", null, "art"), Ada));
            // Bob's Tags list is empty, so with no item to test even NotEquals fails.
            Assert.False(Evaluate(new NotEqualsExpression("Tags", "Person", null, "art"), Bob));
        }

        [Fact]
        public void ParameterisedAttributeIsLookedUpThroughItsProvider()
        {
            // Tagged is answered by TaggedAttribute's own lookup, which checks the tag given as
            // the parameter; Bob has no tags.
            Assert.True(Evaluate(new EqualsExpression("Tagged", "Extra", new object[] { "vip" }, true), Ada));
            Assert.False(Evaluate(new EqualsExpression("Tagged", "Extra", new object[] { "vip" }, true), Bob));
        }

        [Fact]
        public void KeysMatchIgnoringCase()
        {
            // Score and Stats are registered in title case and looked up in lower case, both by
            // evaluation and through the suggester dictionary.
            var registry = new CriteriaAttributeRegistry<Person>()
                .WithPropertyAttributes()
                .WithAttribute(new AttributeDefinition("Score", "Stats", typeof(bool)), new TaggedAttribute());

            Assert.True(Evaluate(new EqualsExpression("score", "stats", new object[] { "vip" }, true), Ada, registry));
            Assert.True(registry.ValueSuggesters.TryGetValue(new AttributeKey("person", "active"), out _));
        }

        [Fact]
        public void UnregisteredAttributeIsNull()
        {
            // Weight is not registered, and here Equals fails while NotEquals holds, unlike the
            // 1e20 case where both fail.
            Assert.False(Evaluate(new EqualsExpression("Weight", "Person", null, 70), Ada));
            Assert.True(Evaluate(new NotEqualsExpression("Weight", "Person", null, 70), Ada));
        }
    }
}
