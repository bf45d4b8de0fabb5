/*
 * Contact presence: offline, online, waiting in battle queue, or in battle.
 */
namespace TH
{
    public enum ContactStatus
    {
        CTS_OFFLINE     = 0,
        CTS_ONLINE      = 1,
        CTS_BATTLE_QUEUE = 2,
        CTS_BATTLE      = 3
    }
}
