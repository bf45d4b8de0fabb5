/*
 * Crew skills numbered 0 to 8; CS_COUNT, 9, equals the number of skills listed before it.
 */
namespace TH
{
    public enum CrewSkill
    {
        CS_LOAD         = 0,
        CS_QUICK_AIM    = 1,
        CS_SMOOTH_RIDE  = 2,
        CS_CRITICAL     = 3,
        CS_ACCELERATE   = 4,
        CS_TRAVERSE     = 5,
        CS_DETECT       = 6,
        CS_EXP          = 7,
        CS_SILVER       = 8,
        CS_COUNT        = 9
    }
}
