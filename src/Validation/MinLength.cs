/*
 * Accepts values whose string form is at least as long as the limit.
 */
namespace Norritro.Modules.CriteriaBuilder.Validation
{
    public class MinLength : IAttributeRequirement
    {
        private readonly int _value;

        public string Type => nameof(MinLength);

        public object Value => _value;

        public MinLength(int value) => _value = value;

        /// <summary>
        /// A null value gives a null length, and the lifted comparison then yields false, so null
        /// is rejected. With a limit of 2, "ab" passes and "a" fails.
        /// </summary>
        public bool Validate(object value) => value?.ToString().Length >= _value;
    }
}
