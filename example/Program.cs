/*
 * Builds an attribute registry from Person's properties and an operation registry, and prints the
 * schema the two produce. It then saves a criteria tree to JSON, loads it back and evaluates both
 * the original and the loaded tree against each person. The same operation registry serves the
 * schema and the serializer, so an operator the serializer reads must be registered there.
 */
using Norritro.Modules.CriteriaBuilder.Expressions;
using Norritro.Modules.CriteriaBuilder.Serialization;
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Example
{
    /// <summary>
    /// Registers Person's properties and the operations, prints the schema, then evaluates a
    /// criteria tree and its JSON copy against two people.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Each supported property of Person becomes an attribute, and the same registry later
            // feeds the evaluator's lookups.
            var attributes = new CriteriaAttributeRegistry<Person>().WithPropertyAttributes();
            var operations = new OperationRegistry();
            foreach (var operation in new[]
            {
                EqualsExpression.Specification, NotEqualsExpression.Specification,
                GreaterThanExpression.Specification, GreaterThanOrEqualsExpression.Specification,
                LessThanExpression.Specification, LessThanOrEqualsExpression.Specification,
                ContainsExpression.Specification, LikeExpression.Specification,
                WildcardExpression.Specification, InListExpression.Specification
            })
            {
                operations.AddOperation(operation);
            }

            // Each schema entry pairs an attribute with its input type, the operations its value
            // type allows and any fixed values.
            var schema = new CriteriaSchemaProvider<Person>(attributes, operations).GetSchema();
            foreach (var attribute in schema.AvailableAttributes)
            {
                Console.WriteLine($"{attribute.Name} ({attribute.InputType}): operations [{string.Join(", ", attribute.Operations)}]; values [{string.Join(", ", attribute.Values)}]");
            }

            // Adults who are active and gold, or anyone tagged "vip" whose name starts with A.
            var criteria = new OrExpression(new ICriteriaExpression[]
            {
                new AndExpression(new ICriteriaExpression[]
                {
                    new GreaterThanOrEqualsExpression("Age", "Person", null, 18),
                    new EqualsExpression("Active", "Person", null, "True"),
                    new InListExpression("Level", "Person", null, "Gold")
                }),
                new AndExpression(new ICriteriaExpression[]
                {
                    new EqualsExpression("Tags", "Person", null, "vip"),
                    new WildcardExpression("Name", "Person", null, "a*")
                })
            });

            var serializer = new CriteriaSerializer(operations);
            var json = serializer.ToJson(criteria);
            Console.WriteLine(json);
            // The loaded tree is evaluated next to the original so that the two results can be
            // compared.
            var loaded = serializer.FromJson(json);

            var evaluator = new CriteriaEvaluator<Person>(new ExpressionLookupFactory<Person>(attributes));
            var people = new[]
            {
                new Person { Name = "Ada", Age = 36, Active = false, Level = Level.Basic, Tags = new List<string> { "vip" } },
                new Person { Name = "Bob", Age = 17, Active = true, Level = Level.Gold, Tags = new List<string>() }
            };
            foreach (var person in people)
            {
                // Ada is inactive and Basic, so the first group fails and only her vip tag and her
                // name can pass her; Bob is 17 and has no tags, so neither group holds for him.
                Console.WriteLine($"{person.Name}: {evaluator.Evaluate(criteria, person)}; loaded from JSON: {evaluator.Evaluate(loaded, person)}");
            }
        }
    }
}
