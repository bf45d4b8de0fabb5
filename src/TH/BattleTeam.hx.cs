/*
 * BT_COUNT equals the two real teams; BT_NONE is placed after it.
 */
namespace TH
{
    public enum BattleTeam
    {
        BT_RED  = 0,
        BT_BLUE = 1,
        BT_COUNT = 2,
        BT_NONE = 3
    }
}
