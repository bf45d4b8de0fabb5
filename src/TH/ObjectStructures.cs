/*
 * Declares small enumerations for platoon member state, player stats and state, premium account
 * periods, quest kinds, states and conditions, raffle prizes and obstacles. Most number their
 * members implicitly from zero. QuestState, QuestConditionType and the two obstacle enums give
 * every value explicitly, so reordering those members keeps their numbers. PAP_COUNT, QT_COUNT and
 * QS_COUNT each equal the number of members before them.
 */
using System.Net.Sockets;
using System.Security.Cryptography;

namespace TH
{
    public enum PlatoonMemberStatus
    {
        PMS_UNREADY,
        PMS_READY,
        PMS_BATTLE_QUEUE,   // in queue
        PMS_BATTLE          // started battle
    }

    public enum PlayerStat
    {
        PS_RANK,
        PS_PREMIUM_ACCOUNT
    }

    /// <summary>
    /// States run from PS_NONE = 0 to PS_IN_BATTLE = 6 in the order listed, so a comparison such as
    /// state &gt;= PS_IDLE holds for idle, queued and in-battle players alike.
    /// </summary>
    public enum PlayerState
    {
        PS_NONE,
        PS_UNINITIALIZED,   // just logged in gateway
        PS_AUTHENTICATED,  // authenticated in Login Servers
        PS_UNCREATED,       // uncreated in Game Server
        PS_IDLE,           // idling after logged in
        PS_IN_BATTLE_QUEUE, // in battle queue but not in battle yet
        PS_IN_BATTLE        // already in battle
    }

    public enum PremiumAccountPeriod
    {
        /// <summary>
        /// Periods are listed longest first, so PAP_12_MONTHS is 0, PAP_1_DAY is 5 and PAP_COUNT is
        /// 6.
        /// </summary>
        PAP_12_MONTHS,
        PAP_3_MONTHS,
        PAP_1_MONTH,
        PAP_1_WEEK,
        PAP_3_DAYS,
        PAP_1_DAY,
        PAP_COUNT
    }

    public enum QuestType
    {
        QT_NORMAL,      // once you completed it, it's gone from your quest list
        QT_DAILY,       // reset everyday
        QT_WEEKLY,      // reset every week
        QT_EVENT,       // reset when the event begins
        QT_ACTIVITY,

        QT_COUNT,
        /// <summary>
        /// Equals 4, the same number as QT_ACTIVITY, so a loop from QT_NORMAL up to but excluding
        /// it covers normal, daily, weekly and event quests but not activity ones.
        /// </summary>
        QT_VISIBLE_COUNT = QT_NORMAL + 4
    }

    public enum QuestState
    {
        QS_NORMAL = 0,
        QS_COMPLETE = 1,
        QS_COUNT = 2
    }

    public enum QuestConditionType
    {
        /// <summary>
        /// Every condition value is fixed explicitly up to QCT_PLATFORM_STANDALONE = 40.
        /// QCT_INVALID = 0 is also the value of an unassigned QuestConditionType field.
        /// </summary>
        QCT_INVALID = 0,
        QCT_RANK = 1,
        QCT_RESEARCH_TANK_GRADE = 2,
        QCT_NUM_FRIENDS = 3,
        QCT_MODULE_GRADE = 4,
        QCT_MODULE_FULL_GRADE = 5,
        QCT_HAVE_TANK_BY_TYPE = 6,
        QCT_DESTORY_TANK_BY_TYPE = 7,                // type dependent
        QCT_TANK_BATTLE_BY_TYPE = 8,
        QCT_TANK_VICTORY_BY_TYPE = 9,
        QCT_NUM_DAILY_QUESTS_FINISHED = 10,
        QCT_DESTORY_TANK_USING_PREMIUM_AMMO = 11,    // type dependent
        QCT_HAVE_TANK_BY_KIND = 12,
        QCT_DESTORY_TANK_BY_KIND = 13,               // type dependent
        QCT_TANK_BATTLE_BY_KIND = 14,
        QCT_BATTLES_5V5_TOP_DAMAGE = 15,
        QCT_BATTLES_TANK_DESTORY = 16,
        QCT_BE_PREMIUM_ACCOUNT = 17,
        QCT_MODULE_UPGRADE_TIMES = 18,
        QCT_HAVE_EXTERIOR = 19,
        QCT_VICTORIES_TOTAL = 20,
        QCT_BATTLES_TOTAL = 21,
        QCT_MVP_TOTAL = 22,
        QCT_DAMAGE_CAUSED_TOTAL = 23,
        QCT_SIGN = 24,
        QCT_BATTLES_PVB = 25,                       // 25
        QCT_VICTORIES_BY_BASE_CAPTURED = 26,        // 26
        QCT_VICTORIES_BY_TEAM_DESTROYED = 27,       // 27
        QCT_ONILINE_BONUS_RECEIVE = 28,
        QCT_ACCELERATE_MODULE_UPGRADE = 29,
        QCT_RECRUIT = 30,
        QCT_GET_DEVELOP_EXPERIENCE = 31,
        QCT_VICTORIES_TOTAL_PVB = 32,
        QCT_BATTLES_FFA = 33,
        QCT_TOP_FOUR_FFA = 34,
        QCT_FFA_POINT = 35,
        QCT_BATTLES_TOTAL_FFA = 36,
        QCT_FFA_POINT_TOTAL = 37,
        QCT_IDENTIFIED = 38,

        QCT_ADD_TO_FAVORITE = 39,
        QCT_PLATFORM_STANDALONE = 40
    }

    public enum RafflePrizeType
    {
        RPT_NONE,
        RPT_SILVER,
        RPT_GOLD,
        RPT_NORMAL_SHOT,
        RPT_SPECIAL_SHOT,
        RPT_EXP,
        RPT_PREMIUM,
        RPT_TANK_SLOT
    }

    public enum ObstacleType
    {
        OT_NON_DESTROYABLE = 0,
        OT_DESTROYABLE = 1,
        OT_DOODAD = 2,
    }

    public enum ObstacleVisualType
    {
        OVT_SOLID = 0,
        OVT_FENCE_STONE = 1,
        OVT_FENCE_WOOD = 2,
        OVT_TREE = 3,
        OVT_POLE = 4,
    }
}
