/*
 * Produces a CriteriaSchema, labelled by a SchemaType string.
 */
using Norritro.Modules.CriteriaBuilder.Schema;

namespace Norritro.Modules.CriteriaBuilder
{
    public interface ICriteriaSchemaProvider
    {
        string SchemaType { get; }

        CriteriaSchema GetSchema();
    }
}
