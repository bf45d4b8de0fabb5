/*
 * Quick battle chat commands numbered 0 to 8. Attack and follow each come in a plain form and a
 * _WITH_TARGET form numbered one higher.
 */
namespace TH
{
    public enum BattleChatShortcut
    {
        BCSC_ATTACK                     = 0,
        BCSC_ATTACK_WITH_TARGET         = 1,
        BCSC_FOLLOW                     = 2,
        BCSC_FOLLOW_WITH_TARGET         = 3,
        BCSC_HELP                       = 4,
        BCSC_OCCUPY_BASE                = 5,
        BCSC_AFFIRMATIVE                = 6,
        BCSC_NEGATIVE                   = 7,
        BCSC_APPRECIATE                 = 8
    }
}
