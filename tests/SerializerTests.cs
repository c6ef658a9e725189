/*
 * Checks that criteria survive a JSON round trip and that bad input raises
 * CriteriaSerializationException.
 */
using Newtonsoft.Json;
using Norritro.Modules.CriteriaBuilder.Expressions;
using Norritro.Modules.CriteriaBuilder.Serialization;
using Xunit;
using static Norritro.Modules.CriteriaBuilder.Tests.Fixtures;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    public class SerializerTests
    {
        [Fact]
        public void LoadedCriteriaEvaluateAndWriteAsSaved()
        {
            var criteria = new OrExpression(new ICriteriaExpression[]
            {
                new AndExpression(new ICriteriaExpression[]
                {
                    new GreaterThanExpression("Age", "Person", null, 30, typeof(int)),
                    new InListExpression("Day", "Person", null, new[] { "Monday", "Friday" }),
                    new EqualsExpression("Tagged", "Extra", new object[] { "math" }, true)
                }),
                new EqualsExpression("Name", "Person", null, "Bob"),
                new LessThanExpression("Born", "Person", null, new System.DateTime(1900, 1, 1))
            });
            var serializer = new CriteriaSerializer(Operations());

            var json = serializer.ToJson(criteria);
            var loaded = serializer.FromJson(json);

            // Writing the loaded tree must give the same JSON, so nothing is lost or reordered on
            // reading.
            Assert.Equal(json, serializer.ToJson(loaded));
            // Ada passes the And group (36, Monday, tagged math) and Bob passes by name. Cy is 40
            // on a Friday but has no tags and was born in 1986, so all three branches fail for
            // him.
            Assert.True(Evaluate(loaded, Ada));
            Assert.True(Evaluate(loaded, Bob));
            Assert.False(Evaluate(loaded, new Person { Name = "Cy", Age = 40, Day = System.DayOfWeek.Friday, Born = new System.DateTime(1986, 1, 1) }));
        }

        [Fact]
        public void UnreadableJsonAndUnknownOperatorsThrow()
        {
            var serializer = new CriteriaSerializer(Operations());

            // Truncated JSON is wrapped, with the parser's JsonException kept as the inner
            // exception.
            var unreadable = Assert.Throws<CriteriaSerializationException>(() => serializer.FromJson("{\"Operator\": \"and\", "));
            Assert.IsAssignableFrom<JsonException>(unreadable.InnerException);
            // An unknown operator fails even when it is nested inside an Or.
            Assert.Throws<CriteriaSerializationException>(() => serializer.FromJson("{\"Operator\": \"or\", \"Operands\": [{\"Operator\": \"between\"}]}"));
        }
    }
}
