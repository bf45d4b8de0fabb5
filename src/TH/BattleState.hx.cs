/*
 * Battle lifecycle stages, numbered in order from preparing to closed.
 */
namespace TH
{
    public enum BattleState
    {
        BS_PREPARING    = 0,
        BS_PREPARED     = 1,
        BS_COUNTDOWN    = 2,
        BS_IN_PROGRESS  = 3,
        BS_ENDED        = 4,
        BS_CLOSED       = 5
    }
}
