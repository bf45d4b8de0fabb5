/*
 * Achievement values are powers of two, so they can be combined bitwise.
 */
namespace TH
{
    public enum BattleAchievements
    {
        BA_NONE         = 0,
        BA_TOP_GUN      = 1,
        BA_BUTCHER      = 2,
        BA_INVADER      = 4
    }
}
