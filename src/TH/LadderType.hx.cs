/*
 * Ladder kinds: a rating ladder at zero, then three stats, each in daily, weekly and season order.
 * Each stat's daily value is therefore 1, 4 or 7, and LT_COUNT is 10.
 */
namespace TH
{
    public enum LadderType
    {
        LT_STAT_RATING                  = 0,

        LT_GRADES_DESTROYED_DAILY       = 1,
        LT_GRADES_DESTROYED_WEEKLY      = 2,
        LT_GRADES_DESTROYED_SEASON      = 3,

        LT_VICTORIES_DAILY              = 4,
        LT_VICTORIES_WEEKLY             = 5,
        LT_VICTORIES_SEASON             = 6,

        LT_FFA_POINT_DAILY              = 7,
        LT_FFA_POINT_WEEKLY             = 8,
        LT_FFA_POINT_SEASON             = 9,

        LT_COUNT
    }
}
