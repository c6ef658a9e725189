/*
 * Membership tiers a Person can hold in the example.
 */
namespace Norritro.Modules.CriteriaBuilder.Example
{
    public enum Level
    {
        Basic,
        Gold
    }
}
