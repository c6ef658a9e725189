/*
 * Shared people, registries and an evaluation helper for the tests; Evaluate pairs an expression
 * with a person through a new evaluator on each call.
 */
using Norritro.Modules.CriteriaBuilder.Expressions;
using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    internal static class Fixtures
    {
        public static readonly Person Ada = new Person
        {
            Name = "Ada Lovelace", Age = 36, Active = true, Day = DayOfWeek.Monday,
            Born = new DateTime(1990, 12, 10), Height = 170, Tags = new List<string> { "vip", "math" }
        };

        /// <summary>
        /// Bob keeps the property defaults: inactive, Sunday, no height and an empty tag list.
        /// </summary>
        public static readonly Person Bob = new Person { Name = "Bob", Age = 17, Born = new DateTime(2009, 1, 1) };

        /// <summary>
        /// Each call builds a new registry of Person's properties plus the Tagged attribute, so
        /// changes a test makes to it stay in that test.
        /// </summary>
        public static ICriteriaAttributeRegistry<Person> Registry() =>
            new CriteriaAttributeRegistry<Person>().WithPropertyAttributes().WithAttribute(new TaggedAttribute());

        public static OperationRegistry Operations()
        {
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
            return operations;
        }

        /// <summary>
        /// A null registry falls back to Registry(); tests pass their own to check custom keys or
        /// configuration.
        /// </summary>
        public static bool Evaluate(ICriteriaExpression expression, Person person, ICriteriaAttributeRegistry<Person> registry = null) =>
            new CriteriaEvaluator<Person>(new ExpressionLookupFactory<Person>(registry ?? Registry())).Evaluate(expression, person);
    }
}
