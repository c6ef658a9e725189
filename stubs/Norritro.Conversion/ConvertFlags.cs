// Stand-in for the maker's conversion library, which no registry serves. It was written from
// what the criteria builder calls, and holds only those members.
using System;

namespace Norritro.Conversion
{
    /// <summary>
    /// Options for TryChangeType.
    /// </summary>
    [Flags]
    public enum ConvertFlags
    {
        None = 0,

        /// <summary>
        /// Lets a number lose its fraction when it converts to an integral type.
        /// </summary>
        AllowDowncast = 1
    }
}
