namespace Norritro.Modules.CriteriaBuilder
{
    /// <summary>
    /// A schema provider for the context type TContext.
    /// </summary>
    public interface ICriteriaSchemaProvider<TContext> : ICriteriaSchemaProvider
    {
    }
}
