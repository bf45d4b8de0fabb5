/*
 * Stat a company skill affects, numbered 0 to 5, with no count entry.
 */
namespace TH
{
    public enum CompanySkillEffect
    {
        CSE_HEALTH          = 0,
        CSE_DAMAGE          = 1,
        CSE_ACCURACY        = 2,
        CSE_RELOAD_TIME     = 3,
        CSE_PENETRATION     = 4,
        CSE_MAX_SPEED       = 5
    }
}
