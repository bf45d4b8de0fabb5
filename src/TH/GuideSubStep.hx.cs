/*
 * Sub-steps for the garage and practice guides. Each *_BEGIN value aliases the first sub-step of
 * its group, so the two compare equal.
 */
namespace TH
{
    public enum GuideSubStep
    {
        GS_INVALID                    = 0,

        GS_GARAGE_BEGIN               = 1,
        GSS_GARAGE_BRIEF              = 1,
        GSS_GARAGE_PROCESS            = 2,
        GSS_GARAGE_TANK_HINT          = 3,

        GS_PRACTICE_BEGIN             = 4,
        GSS_PRACTICE_BRIEF            = 4,
        GSS_PRACTICE_PROCESS          = 5
    }
}
