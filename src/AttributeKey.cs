/*
 * Identifies an attribute by an optional group plus a name, compared ignoring case under the
 * current culture. The hash uses only the name, so keys that differ only in group fall into the
 * same dictionary bucket and are then told apart by Equals.
 */
using System;

namespace Norritro.Modules.CriteriaBuilder
{
    public struct AttributeKey : IEquatable<AttributeKey>
    {
        public AttributeKey(string group, string name)
        {
            Group = group;
            Name = name;
        }

        public AttributeKey(string name)
        {
            Name = name;
            Group = null;
        }

        public string Group { get; set; }
        public string Name { get; set; }

        public bool Equals(AttributeKey other)
        {
            // Without a group on this side, only the names are compared. For example, (null,
            // "Age") equals ("Person", "age"). The reverse comparison is false, because "Person"
            // does not equal a null group.
            if (Group == null)
            {
                return Name.Equals(other.Name, StringComparison.CurrentCultureIgnoreCase);
            }
            return Group.Equals(other.Group, StringComparison.CurrentCultureIgnoreCase)
                    && Name.Equals(other.Name, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Hashes the name alone, since a key with no group equals keys of any group.
        /// </summary>
        public override int GetHashCode()
        {
            return Name == null ? 0 : StringComparer.CurrentCultureIgnoreCase.GetHashCode(Name);
        }
    }
}
