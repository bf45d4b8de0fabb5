/*
 * Event kinds start at 1, so zero matches no member.
 */
namespace TH
{
    public enum EventKind
    {
        EK_VICTORIES            = 1,
        EK_IDENTIFIED           = 2,
        EK_ADD_TO_FAVORITE      = 3,
        EK_PLATFORM_STANDALONE  = 4,
        EK_COUNT                = 5
    }
}
