/*
 * Ladder reset cycles; the implicit LCT_COUNT equals three.
 */
namespace TH
{
    public enum LadderCycleType
    {
        LCT_DAILY   = 0,
        LCT_WEEKLY  = 1,
        LCT_SEASON  = 2,
        LCT_COUNT
    }
}
