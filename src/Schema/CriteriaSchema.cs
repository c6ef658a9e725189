/*
 * Holds the attribute schemas that are available for building criteria.
 */
using System.Collections.Generic;
using System.Linq;

namespace Norritro.Modules.CriteriaBuilder.Schema
{
    public class CriteriaSchema
    {
        public IEnumerable<AttributeSchema> AvailableAttributes { get; }

        public CriteriaSchema(
            IEnumerable<AttributeSchema> availableAttributes
        )
        {
            // A null list becomes an empty one, so AvailableAttributes is never null.
            AvailableAttributes = availableAttributes ?? Enumerable.Empty<AttributeSchema>();
        }
    }
}
