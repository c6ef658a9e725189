using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Example
{
    /// <summary>
    /// The context type whose objects the example's criteria are evaluated against.
    /// </summary>
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public bool Active { get; set; }
        public Level Level { get; set; }
        public List<string> Tags { get; set; }
    }
}
