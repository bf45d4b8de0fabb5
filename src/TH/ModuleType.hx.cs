/*
 * Upgradeable module stats numbered 0 to 7; MT_COUNT gets the next value, 8.
 */
namespace TH
{
    public enum ModuleType
    {	
        MT_DAMAGE           = 0,
        MT_ACCURACY         = 1,
        MT_PENETRATION      = 2,
        MT_ARMOR            = 3,
        MT_HEALTH           = 4,
        MT_SPEED            = 5,
        MT_TRAVERSE         = 6,
        MT_HULL_TRAVERSE    = 7,
        MT_COUNT
    }
}
