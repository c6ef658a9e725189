using System;
using System.Collections.Generic;

namespace Norritro.Modules.CriteriaBuilder.Tests
{
    /// <summary>
    /// Context type of the tests, with a property of each kind the registry takes, unwraps or
    /// skips.
    /// </summary>
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public bool Active { get; set; }
        public DayOfWeek Day { get; set; }
        public DateTime Born { get; set; }
        public int? Height { get; set; }
        public List<string> Tags { get; set; } = new List<string>();
        public Uri Home { get; set; }
    }
}
