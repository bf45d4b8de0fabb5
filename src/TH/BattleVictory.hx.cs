/*
 * Battle outcomes: win is zero, then lose, then draw.
 */
namespace TH
{
    public enum BattleVictory
    {
        BV_WIN = 0,
        BV_LOSE = 1,
        BV_DRAW = 2
    }
}
