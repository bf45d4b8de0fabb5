/*
 * Assigns one number to every message kind named here. The members are grouped by comments into
 * server-to-server authentication handshakes, game commands, a GM block, and DB, global DB and log
 * DB commands. The game commands cover login, battle queueing, in-battle tank control, economy,
 * social, company, ladder, auction, quest, reward and raffle features. Only MSG_NULL,
 * MSG_GM_SERVERS_STATUS and MSG_GM_END are given explicit values; every other member is one more
 * than the member before it. Inserting, removing or reordering a member therefore renumbers
 * everything after it, so any two sides that exchange these values as numbers must be built from
 * the same list.
 */
using UnityEngine;

namespace TH 
{
    /// <summary>
    /// Uses the default int underlying type, so 61440 and every implicit value fit. Casting an int
    /// that matches no member to NetMessage still compiles and runs without error.
    /// </summary>
    public enum NetMessage
    {
        /// <summary>
        /// Being zero, MSG_NULL is also default(NetMessage), so a NetMessage field that was never
        /// assigned reads as MSG_NULL.
        /// </summary>
        MSG_NULL = 0,
        /// <summary>
        /// Takes the value 1, and the authentication pairs below start at 2.
        /// </summary>
        MSG_SERVER_LOAD,

        // LS <-> ADBS
        MSG_AUTH_LS_ADBS_REQUEST,
        /// <summary>
        /// Each handshake is a request directly followed by its response. Fourteen pairs run from
        /// MSG_AUTH_LS_ADBS_REQUEST = 2 and this = 3 up to MSG_AUTH_MS_LDBS_RESPONSE = 29, so every
        /// request is even and each response is its request plus one.
        /// </summary>
        MSG_AUTH_LS_ADBS_RESPONSE,
        
        // WS <-> LS
        MSG_AUTH_WS_LS_REQUEST,
        MSG_AUTH_WS_LS_RESPONSE,

        // WS <-> GDBS
        MSG_AUTH_WS_GDBS_REQUEST,
        MSG_AUTH_WS_GDBS_RESPONSE,

        // WS <-> QS
        MSG_AUTH_WS_QS_REQUEST,
        MSG_AUTH_WS_QS_RESPONSE,

        // WS <-> LDBS
        MSG_AUTH_WS_LDBS_REQUEST,
        /// <summary>
        /// Worked example: WS &lt;-&gt; LDBS is the fifth pair, so its request is 2 + 2 × 4 = 10
        /// and this response is 11.
        /// </summary>
        MSG_AUTH_WS_LDBS_RESPONSE,

        // BS <-> QS
        MSG_AUTH_BS_QS_REQUEST,
        MSG_AUTH_BS_QS_RESPONSE,

        // BS <-> WS
        MSG_AUTH_BS_WS_REQUEST,
        MSG_AUTH_BS_WS_RESPONSE,
		
		// WS <-> SS
		MSG_AUTH_WS_SS_REQUEST,
		MSG_AUTH_WS_SS_RESPONSE,
		
		// SS <-> MDBS
		MSG_AUTH_SS_MDBS_REQUEST,
		MSG_AUTH_SS_MDBS_RESPONSE,

        // WS <-> MS
        MSG_AUTH_WS_MS_REQUEST,
        MSG_AUTH_WS_MS_RESPONSE,

        // BS <-> MS
        MSG_AUTH_BS_MS_REQUEST,
        MSG_AUTH_BS_MS_RESPONSE,

        // SS <-> MS
        MSG_AUTH_SS_MS_REQUEST,
        MSG_AUTH_SS_MS_RESPONSE,

        // MS <-> MDBS
        MSG_AUTH_MS_MDBS_REQUEST,
        MSG_AUTH_MS_MDBS_RESPONSE,

        // MS <-> LDBS
        MSG_AUTH_MS_LDBS_REQUEST,
        /// <summary>
        /// The last authentication value, 29; MSG_SESSION_AUTH below becomes 30 and opens the game
        /// commands.
        /// </summary>
        MSG_AUTH_MS_LDBS_RESPONSE,

        //////////////////////////////////////////////////////////////////
        // GAME SERVER COMMAND
        // AUTH
        MSG_SESSION_AUTH,

        // LOGIN
        MSG_PLAYER_TRANSMIT_LS_WS,
        /// <summary>
        /// Counting on from MSG_SESSION_AUTH = 30, MSG_PLAYER_TRANSMIT_LS_WS is 31, this is 32 and
        /// MSG_PLAYER_KICKED is 33.
        /// </summary>
        MSG_PLAYER_LOGIN,
        MSG_PLAYER_KICKED,

        // LOGOUT
        MSG_PLAYER_LOGOUT,

        // QUEUE
        MSG_PLAYER_QUEUE_POS,

        // BATTLE
        MSG_PLAYER_JOIN_BATTLE_QUEUE,
        /// <summary>
        /// The player queue messages (join 36 through cancel 39) and the platoon ones below (40
        /// through 43) follow the same order. Each platoon value is therefore its player
        /// counterpart plus four, and adding a member inside only one group breaks that spacing.
        /// </summary>
        MSG_REGISTER_PLAYER_TO_BATTLE_QUEUE,
        MSG_PLAYER_LEAVE_BATTLE_QUEUE,
        MSG_CANCEL_PLAYER_FROM_BATTLE_QUEUE,

        MSG_PLATOON_JOIN_BATTLE_QUEUE,
        MSG_REGISTER_PLATOON_TO_BATTLE_QUEUE,
        MSG_PLATOON_LEAVE_BATTLE_QUEUE,
        MSG_CANCEL_PLATOON_FROM_BATTLE_QUEUE,

        MSG_PLAYERS_IN_BATTLE_QUEUE,
        
        MSG_ASSIGN_BATTLE,
        MSG_TRANSMIT_PLAYER_BATTLE_INFO,
        MSG_JOIN_BATTLE,
        MSG_LEAVE_BATTLE,
        MSG_DISCONNECT_FROM_BATTLE,

        MSG_PLAYERS_BATTLE_INFO,
        
        MSG_LOADING_PROGRESS,
        
        MSG_BATTLE_COUNTDOWN,
        MSG_BATTLE_BEGIN,
        MSG_BATTLE_END,
        MSG_BATTLE_RESULT,

        MSG_BATTLE_CONSUME,
        
        MSG_BATTLE_CLOSE,

        MSG_TANK_SPAWN,
        MSG_TANK_RESPAWN,
        
        /// <summary>
        /// The four movement directions each take a START value followed by its END value, 60
        /// through 67 in all. Forward, back, left and right therefore start at 60, 62, 64 and 66,
        /// and every END is its START plus one.
        /// </summary>
        MSG_TANK_MOVE_FORWARD_START,
        MSG_TANK_MOVE_FORWARD_END,

        MSG_TANK_MOVE_BACK_START,
        MSG_TANK_MOVE_BACK_END,
        
        MSG_TANK_TURN_LEFT_START,
        MSG_TANK_TURN_LEFT_END,
        
        MSG_TANK_TURN_RIGHT_START,
        MSG_TANK_TURN_RIGHT_END,

        /// <summary>
        /// Turret yaw (68) and gun pitch (69) are single values rather than start/end pairs,
        /// followed by MSG_TANK_FIRE at 70.
        /// </summary>
        MSG_TANK_TURRET_YAW,
        MSG_TANK_GUN_PITCH,

        MSG_TANK_FIRE,

        MSG_SWITCH_AMMO,
        
        MSG_SHELL_HIT_TANK,
        MSG_SHELL_DESTROY_TANK,

        MSG_SHELL_HIT_OBSTACLE,
        MSG_SHELL_HIT_TERRAIN,
        MSG_TANK_RAM_OBSTACLE,

        MSG_TANK_ENTER_BASE,
        MSG_TANK_LEAVE_BASE,

        MSG_TANK_SPOTTING,
        MSG_TANK_SPOTTED,

        MSG_PLAYERS_SYNC_STATUS,        

        MSG_BOT_PATH,
        MSG_BOT_PATH_INTERRUPT,
        MSG_BOT_TARGET,

        MSG_BOT_SYNC_STATUS,

        MSG_SIGNAL_ALERT,        
        MSG_BATTLE_CHAT_SHORTCUT,
        /// <summary>
        /// Closes the in-battle group at 88; the account messages start at MSG_ACCOUNT_INFO_GET =
        /// 89, which makes MSG_GOLD_MODIFY 90.
        /// </summary>
        MSG_BATTLE_CHAT,

        // GET ACCOUNT INFO
        MSG_ACCOUNT_INFO_GET,
        // GOLD MODIFY
        MSG_GOLD_MODIFY,

        // PREMIUM ACCOUNT
        MSG_PREMIUM_ACCOUNT_PURCHASE,
        MSG_PREMIUM_ACCOUNT_EXPIRE,
        MSG_PREMIUM_ACCOUNT_UPDATE,

        MSG_ACCOUNT_IDENTIFY,

// PLAYER
        MSG_PLAYER_GET,
        MSG_PLAYER_CREATE,
        MSG_PLAYER_DELETE,

        MSG_EXPERIENCE_MODIFY,
        /// <summary>
        /// By the same count MSG_PLAYER_GET is 95, this is 99 and MSG_COMPANY_FUND_MODIFY is 100.
        /// </summary>
        MSG_SILVER_MODIFY,

        MSG_COMPANY_FUND_MODIFY,

        MSG_PLAYER_PROMOTED,

        // PLAYER MANIPULATION
        MSG_SELECT_BATTLE_TANK,
        MSG_SELECT_BATTLE_CREW,

        MSG_PURCHASE_VEHICLE_SLOT,
        MSG_VEHICLE_SLOT_UPDATE,
        
        MSG_PURCHASE_BARRACK_SLOT,
        MSG_BARRACK_SLOT_UPDATE,

        MSG_ACCELERATE_MODULE_UPGRADE_TIME,

        MSG_GET_DEVELOP_EXPERIENCE,

        MSG_GUIDE_STEP_UPDATE,

        MSG_ACTIVITY_UPDATE,

// DEPOT
        // DEPOT
        MSG_DEPOT_GET,

        // VEHICLE
        MSG_VEHICLE_ADD,
        MSG_VEHICLE_REMOVE,

        MSG_VEHICLE_PURCHASE,
        MSG_VEHICLE_SELL,

        MSG_VEHICLE_CONSUMABLES_UPDATE,
        MSG_VEHICLE_RESUPPLY,
        MSG_VEHICLE_AUTO_RESUPPLY,

        MSG_VEHICLE_SELECT_EXTERIOR,
        MSG_VEHICLE_SELECT_BADGE,

        MSG_MODULE_MOUNT,
        MSG_MODULE_UPGRADE,
        MSG_MODULE_SELL,

        MSG_EXTERIOR_ADD,
        MSG_EXTERIOR_EXPIRE_TIME_UPDATE,
        MSG_EXTERIOR_REMOVE,

        MSG_EXTERIOR_PURCHASE,

        /// <summary>
        /// The badge messages repeat the exterior group's order (add, expire time update, remove,
        /// purchase), so each badge value is four above its exterior counterpart.
        /// </summary>
        MSG_BADGE_ADD,
        MSG_BADGE_EXPIRE_TIME_UPDATE,
        MSG_BADGE_REMOVE,

        MSG_BADGE_PURCHASE,

        MSG_CREW_RECRUIT,
        MSG_CREW_ADD,
        MSG_CREW_TRAIN,
        MSG_CREW_UPGRADE,

        MSG_CREW_LOCK,

        MSG_CREW_RECRUIT_ANNOUNCEMENT,
        MSG_CREW_UPGRADE_ANNOUNCEMENT,

        MSG_SPEAKER_ADD,
        MSG_SPEAKER_UPDATE,

        MSG_SPEAKER_PURCHASE,

        MSG_TECH_TREE_GET,
        MSG_TECH_RESEARCH,
        
        MSG_VEHICLES_DAILY_FIRST_VICTORY_GET,

// CONTACT
        MSG_CONTACTS_GET,
        MSG_CONTACT_FRIEND_ADD,
        MSG_CONTACT_FRIEND_REMOVE,
        MSG_CONTACT_IGNORED_ADD,
        MSG_CONTACT_IGNORED_REMOVE,
        MSG_CONTACT_UPDATE,
        MSG_CONTACT_STATUS, // player status
        
        MSG_CONTACT_STAT,
        MSG_CONTACT_ADDED,

// PLATOON
        // creation/cancel
        MSG_PLATOON_CREATE,
        MSG_PLATOON_INVITE,
        // recptiont
        MSG_PLATOON_INVITED,
        MSG_PLATOON_REJECT,
        MSG_PLATOON_ACCEPT,
        MSG_PLATOON_ACCEPT_RES,
        MSG_PLATOON_JOIN,
        MSG_PLATOON_LEAVE,
        MSG_PLATOON_LEAVE_NOTIFY,
        // commander
        MSG_PLATOON_CHANGE_COMMANDER,
        MSG_PLATOON_KICK,
        MSG_PLATOON_DISMISS,
        // members
        MSG_PLATOON_STATUS,
        MSG_PLATOON_STATUS_NOTIFY,
        MSG_PLATOON_SELECT_BATTLE_TANK,
        MSG_PLATOON_SELECT_BATTLE_TANK_NOTIFY,

// COMPANY
        MSG_COMPANY_CREATE,
        MSG_COMPANY_DISMISS,

        MSG_COMPANY_APPLICATION_APPLY,
        MSG_COMPANY_APPLICATION_CANCEL,
        MSG_COMPANY_APPLICATION_APPROVE,
        MSG_COMPANY_APPLICATION_REJECT,
        MSG_COMPANY_NEW_MEMBER,
        MSG_COMPANY_JOINED,

        MSG_COMPANY_MEMBER_PROMOTE,
        MSG_COMPANY_MEMBER_DEMOTE,
        MSG_COMPANY_MEMBER_KICK,
        MSG_COMPANY_MEMBER_LEAVE,

        MSG_COMPANY_INVITE,
        MSG_COMPANY_INVITE_REPLY,

        MSG_COMPANY_INVITE_FIND,
        MSG_COMPANY_INVITE_ADD,

        MSG_COMPANY_MEMBER_PAGE_GET,
        MSG_COMPANY_MEMBER_INVITE_PAGE_GET,

        MSG_COMPANY_DONATE,

        MSG_COMPANY_RESIGN,

        MSG_COMPANY_LOAD,

        MSG_COMPANY_MEMBER_STATUS_GET,
        MSG_COMPANY_INFO_UPDATE,
        MSG_COMPANY_MEMBER_INFO_UPDATE,
        MSG_COMPANY_MEMBER_LOGIN,
        MSG_COMPANY_MEMBER_LOGOUT,

        MSG_COMPANY_REPUTATION_MODIFY,
        MSG_COMPANY_REPUTATION_BATTLE_MODIFY,
        MSG_COMPANY_MEMBER_LIMIT_MODIFY,

        MSG_COMPANY_APPLICANTS_GET,
        MSG_COMPANY_APPLICANT_NEW,
        MSG_COMPANY_APPLICANT_REMOVE,
        MSG_COMPANY_APPLICATIONS_GET,

        MSG_COMPANY_INVITABLE_GET,

        MSG_COMPANY_EVENT_NEW,
        MSG_COMPANY_EVENTS_GET,

        MSG_COMPANY_REPUTATION_RESET,

        MSG_COMPANY_SKILL_GET,
        MSG_COMPANY_SKILL_PURCHASE,
        MSG_COMPANY_SKILL_RENEW,
        MSG_COMPANY_SKILL_CANCEL,
        MSG_COMPANY_SKILL_UPDATE,

        MSG_COMPANY_LADDER_GET, // get ladders

        // seek for ladder battle
        MSG_COMPANY_LADDER_SEEK,
        // a new ladder established by other company
        MSG_COMPANY_LADDER_NEW,
        // ladder result updated by other company
        MSG_COMPANY_LADDER_UPDATE,
        // one of the ladders is broken
        MSG_COMPANY_LADDER_REMOVE,

        MSG_LADDER_CYCLE_SETTLE,

        MSG_LADDER_INFO_UPDATE,

        MSG_LADDER_PAGE_GET,
        MSG_LADDER_OWN_GET,
        MSG_LADDER_NAME_SEARCH,

        MSG_LADDER_REWARD_RECEIVE,

// MARKET
// AUCTION HOUSE
        MSG_AUCTIONS_GET,
        MSG_AUCTIONS_STATE,
        MSG_AUCTIONS_COMPLETE,

        MSG_AUCTION_HOUSE_PAGE_GET,

        MSG_AUCTION_HOUSE_SELL,
        MSG_AUCTION_HOUSE_BUY,

// QUEST
        MSG_QUEST_GET,
        MSG_QUEST_CHECK,
        MSG_QUEST_COMPLETE,

        MSG_QUEST_ADD,
        MSG_QUEST_UPDATE,

        MSG_QUEST_DAILY_RESET,
        MSG_QUEST_WEEKLY_RESET,

// NOTIFICATION
        MSG_CHAT,

// STATS
        MSG_PLAYER_STATS,
        MSG_OWN_STATS,

// SIGN

        MSG_BEGINNER_BONUS_RECEIVE,

        // sign
        MSG_SIGN_GET,
        MSG_SIGN_SIGN,

        MSG_SIGN_RECEIVE,

        MSG_SIGN_MONTH_RESET,

        MSG_ONLINE_BONUS_RECEIVE,

        MSG_DAILY_VICTORIES_UPDATE,

        MSG_ACTIVITY_REWARD_RECEIVE,

// REDEEM
        MSG_REDEEM_CODE,

// RAFFLE
        MSG_RAFFLE,
        MSG_RAFFLE_SHOT_PURCHASE,
        MSG_RAFFLE_SHOT_UPDATE,
        MSG_RAFFLE_ANNOUNCEMENT,

        //////////////////////////////////////////////////////////////////
        // NOTIFY PLAYER

        MSG_NOTIFY_PLAYER_LOGIN,
        MSG_NOTIFY_PLAYER_LOGOUT,
        MSG_NOTIFY_PLAYER_STATUS,

        MSG_NOTIFY_PLAYER_STAT,

        MSG_NOTIFY_PLAYER_CONTACTS,
        MSG_NOTIFY_PLAYER_ADD_CONTACT,
        MSG_NOTIFY_PLAYER_REMOVE_CONTACT,

// MARKET
        //////////////////////////////////////////////////////////////////
        // NOTIFY MARKET

        MSG_LADDER_INITIAL,
        MSG_AUCTION_HOUSE_INITIAL,
        MSG_AUCTION_HOUSE_EXPIRED,

// EVENT
        MSG_EVENT_INITIAL,
        MSG_EVENT_BEGIN,
        MSG_EVENT_END,

        MSG_QUEST_TIMER,
        MSG_DAILY_QUEST_RESET,
        MSG_WEEKLY_QUEST_RESET,

        MSG_MONTH_SIGN_TIMER,
        MSG_MONTH_SIGN_RESET,

        MSG_AUTO_SIGN,

        /// <summary>
        /// These two logging commands are the last implicit game values. MSG_GM_BEGIN, directly
        /// after them, is also implicit and lands one past MSG_LOG_PLAYERS_IN_BATTLE.
        /// </summary>
        MSG_LOG_BATTLES,
        MSG_LOG_PLAYERS_IN_BATTLE,

        //////////////////////////////////////////////////////////////////
        // GM SERVER COMMAND
        MSG_GM_BEGIN,

        /// <summary>
        /// The explicit value places this member and the three after it at 61440 through 61443:
        /// MSG_GM_ANNOUNCEMENT 61441, MSG_GM_KICK_PLAYER 61442 and MSG_GM_RECHARGE 61443. That puts
        /// them far from the implicit numbers before them.
        /// </summary>
        MSG_GM_SERVERS_STATUS = 61440,  // 0xF000
        MSG_GM_ANNOUNCEMENT,
        MSG_GM_KICK_PLAYER,
        MSG_GM_RECHARGE,

        /// <summary>
        /// Assigning MSG_GM_BEGIN makes this an alias with the same number, not one past
        /// MSG_GM_RECHARGE. The C# compiler rejects a switch that lists both names as separate
        /// cases, and Enum.ToString on that number may return either name.
        /// </summary>
        MSG_GM_END = MSG_GM_BEGIN,

        //////////////////////////////////////////////////////////////////
        // DB SERVER COMMAND

        // LS <-> ADBS
        MSG_DB_ACCOUNT_AUTH_GET,

        // WS <-> GDBS
        MSG_DB_ACCOUNT_STATUS_GET,
        /// <summary>
        /// Implicit numbering resumes from MSG_GM_END, not from MSG_GM_RECHARGE.
        /// MSG_DB_ACCOUNT_AUTH_GET is thus MSG_GM_BEGIN + 1, MSG_DB_ACCOUNT_STATUS_GET + 2 and this
        /// + 3, so the DB commands continue right after the game commands, well below 61440.
        /// </summary>
        MSG_DB_LAST_LOGIN_SERVER_UPDATE,
        MSG_DB_LAST_LOGIN_TIME_UPDATE,
        MSG_DB_LAST_LOGOUT_TIME_UPDATE,

        // WS <-> LDBS
        MSG_DB_ACCOUNT_INFO_GET,

        // PREMIUM & GOLD
        MSG_DB_GOLD_MODIFY,

        MSG_DB_PREMIUM_ACCOUNT_UPDATE,

        // FATIGUE
        MSG_DB_FATIGUE_TIME_UPDATE,
        MSG_DB_LEISURE_TIME_UPDATE,
        
        MSG_DB_ACCOUNT_IDENTIFY,

// PLAYER
        MSG_DB_PLAYER_GET,
        /// <summary>
        /// The DB group has its own members and order, so the gap between a game command and its
        /// MSG_DB_ namesake is not constant. MSG_PLAYER_GET to MSG_DEPOT_GET spans 17 values, but
        /// MSG_DB_PLAYER_GET to MSG_DB_DEPOT_GET spans 21.
        /// </summary>
        MSG_DB_PLAYER_CREATE,
        MSG_DB_PLAYER_DELETE,

        MSG_DB_EXPERIENCE_MODIFY,
        MSG_DB_SILVER_MODIFY,

        MSG_DB_COMPANY_FUND_MODIFY,

        MSG_DB_RANK_UPDATE,
        MSG_DB_BATTLE_TANK_UPDATE,
        MSG_DB_BATTLE_CREW_UPDATE,
        MSG_DB_STREAK_UPDATE,

        MSG_DB_BATTLES_PARTICIPATED_UPDATE,

        MSG_DB_FFA_POINT_UPDATE,

        MSG_DB_TANK_SLOTS_UPDATE,
        MSG_DB_BARRACK_SLOTS_UPDATE,

        MSG_DB_MODULE_UPGRADE_COOLING_DOWN_UPDATE,
        MSG_DB_MODULE_UPGRADE_READY_TIME_UPDATE,

        MSG_DB_DEVELOP_EXPERIENCE_GET_TIME_UPDATE,

        MGS_DB_GUIDESTEP_UPDATE,

        MSG_DB_ACTIVITY_UPDATE,

        MSG_DB_BASIC_TUTORIAL_REWARD_RECEIVED_UPDATE,
        MSG_DB_INTERMEDIATE_TUTORIAL_REWARD_RECEIVED_UPDATE,

// DEPOT
        MSG_DB_DEPOT_GET,

        // VEHICLE
        MSG_DB_VEHICLE_ADD,
        MSG_DB_VEHICLE_REMOVE,

        MSG_DB_VEHICLE_AMMO_UPDATE,
        MSG_DB_VEHICLE_AUTO_RESUPPLY_UPDATE,

        MSG_DB_VEHICLE_MODULE_UPDATE,

        MSG_DB_VEHICLE_EXTERIOR_UPDATE,
        MSG_DB_VEHICLE_BADGE_UPDATE,

        MSG_DB_MODULE_ADD,
        MSG_DB_MODULE_GRADE_UPDATE,
        MSG_DB_MODULE_REMOVE,

        MSG_DB_EXTERIOR_ADD,
        MSG_DB_EXTERIOR_EXPIRE_TIME_UPDATE,
        MSG_DB_EXTERIOR_REMOVE,

        MSG_DB_BADGE_ADD,
        MSG_DB_BADGE_EXPIRE_TIME_UPDATE,
        MSG_DB_BADGE_REMOVE,

        MSG_DB_CREW_ADD,
        MSG_DB_CREW_SKILLS_UPDATE,

        MSG_DB_CREW_UPGRADE,

        MSG_DB_CREW_LOCK,

        MSG_DB_SPEAKER_ADD,
        MSG_DB_SPEAKER_UPDATE,

        MSG_DB_TECH_TREE_GET,
        MSG_DB_TECH_RESEARCH,
        
        MSG_DB_VEHICLES_DAILY_FIRST_VICTORY_GET,
        MSG_DB_VEHICLE_DAILY_FIRST_VICTORY_UPDATE,

// CONTACT
        MSG_DB_CONTACTS_GET,
        MSG_DB_CONTACT_ADD,
        MSG_DB_CONTACT_UPDATE,
        MSG_DB_CONTACT_REMOVE,
        MSG_DB_CONTACT_ADD_BY_NAME,

// COMPANY
        MSG_DB_COMPANY_CREATE,
        MSG_DB_COMPANY_DISMISS,

        MSG_DB_COMPANY_APPLICATION_APPLY,
        MSG_DB_COMPANY_APPLICATION_WITHDRAW,
        MSG_DB_COMPANY_APPLICATION_APPROVE,
        MSG_DB_COMPANY_APPLICATION_REJECT,
        MSG_DB_COMPANY_APPLICATION_CLEAR,

        MSG_DB_COMPANY_MEMBER_POSITION_UPDATE,

        MSG_DB_COMPANY_INVITE_FIND,
        MSG_DB_COMPANY_INVITE_ADD,

        MSG_DB_COMPANY_MEMBER_KICK,

        MSG_DB_COMPANY_MEMBER_LEAVE,

        MSG_DB_COMPANY_REPUTATION_MODIFY,
        MSG_DB_COMPANY_REPUTATION_BATTLE_MODIFY,
        MSG_DB_COMPANY_MEMBER_LIMIT_MODIFY,

        MSG_DB_COMPANY_APPLICANTS_GET,
        MSG_DB_COMPANY_APPLICATIONS_GET,

        MSG_DB_COMPANY_INFO_UPDATE,
        MSG_DB_PLAYER_COMPANY_GET,
        MSG_DB_COMPANY_GET,

        MSG_DB_COMPANY_EVENTS_GET,
        MSG_DB_COMPANY_EVENT_LOG,

        MSG_DB_COMPANY_SKILL_GET,
        MSG_DB_COMPANY_SKILL_UPDATE,
        MSG_DB_COMPANY_SKILL_REMOVE,

        MSG_DB_COMPANY_LADDER_GET,

// STATS

        MSG_DB_BATTLE_RESULTS_GET,
        MSG_DB_BATTLE_RESULT_ADD,
        MSG_DB_BATTLE_RESULT_REMOVE,

        MSG_DB_BATTLE_CONSUMES_GET,
        MSG_DB_BATTLE_CONSUME_ADD,
        MSG_DB_BATTLE_CONSUME_REMOVE,

// MARKET
        MSG_DB_AUCTIONS_GET,
        MSG_DB_AUCTIONS_COMPLETE,

// QUEST
        MSG_DB_QUESTS_GET,

        MSG_DB_QUESTS_ADD,
        MSG_DB_QUESTS_UPDATE,

        MSG_DB_PLAYER_QUEST_DAILY_RESET,
        MSG_DB_PLAYER_QUEST_WEEKLY_RESET,

// NOTIFICATION
        MSG_DB_CHAT_BY_NAME,

// STATS
        MSG_DB_PLAYER_STATS_GET,

// SIGN
        MSG_DB_BEGINNER_BONUS_RECEIVE,

        MSG_DB_SIGN_GET,
        MSG_DB_SIGN_SIGN,

        MSG_DB_SIGN_RECEIVE,

        MSG_DB_ONLINE_TIME_UPDATE,

        MSG_DB_DAILY_VICTORIES_UPDATE,

        MSG_DB_ACTIVITY_REWARD_RECEIVE,

// REDEEM
        MSG_DB_REDEEM_CODE,
        MSG_DB_REDEEM_GET_KIND,
        MSG_DB_REDEEMED_GET,

// RAFFLE
        MSG_DB_RAFFLE_SHOTS_UPDATE,

        //////////////////////////////////////////////////////////////////
        // GLOBAL DB SERVER COMMAND

        MSG_DB_SERVER_INFO_INITIAL,
        
        /// <summary>
        /// The global DB and log DB commands are further members of the same enum, so they share
        /// one number space with the game and DB commands and cannot collide with them.
        /// </summary>
        MSG_DB_LADDER_INITIAL,
        MSG_DB_LADDER_INFO_UPDATE,
        MSG_DB_LADDER_CYCLE_SETTLE,
        MSG_DB_LADDER_REWARD_RECEIVED,

        MSG_DB_AUCTION_HOUSE_INITIAL,
        MSG_DB_AUCTION_HOUSE_SELL,
        MSG_DB_AUCTION_HOUSE_BUY,
        MSG_DB_AUCTION_HOUSE_EXPIRED,

        MSG_DB_QUESTS_DAILY_RESET,
        MSG_DB_QUESTS_WEEKLY_RESET,

        MSG_DB_QUESTS_EVENT_END,

        MSG_DB_MONTH_SIGN_RESET,

        MSG_DB_COMPANY_REPUTATION_RESET,

        //////////////////////////////////////////////////////////////////
        // LOG DB SERVER COMMAND

        // REGULAR STATS
        MSG_DB_LOG_REGULAR_STATS,
        MSG_DB_LOG_PLAY_TIME,

        // PREMIUM ACCOUNT
        MSG_DB_LOG_PREMIUM_ACCOUNT_PURCHASE,

        // PLAYER PROGRESS
        MSG_DB_LOG_PLAYER_CREATE,
        MSG_DB_LOG_PLAYER_PROMOTED,

        // USER
        MSG_DB_LOG_PURCHASE_VEHICLE_SLOT,
        MSG_DB_LOG_PURCHASE_BARRACK_SLOT,

        // CONSUMPTION
        MSG_DB_LOG_VEHICLE_PURCHASE,
        MSG_DB_LOG_VEHICLE_SELL,

        MSG_DB_LOG_MODULE_MOUNT,
        MSG_DB_LOG_MODULE_UPGRADE_TIME_ACCELERATE,
        MSG_DB_LOG_MODULE_UPGRADE,
        MSG_DB_LOG_MODULE_SELL,

        MSG_DB_LOG_EXTERIOR_PURCHASE,

        MSG_DB_LOG_BADGE_PURCHASE,

        MSG_DB_LOG_RECRUIT,
        MSG_DB_LOG_CREW_TRAIN,
        MSG_DB_LOG_CREW_UPGRADE,

        MSG_DB_LOG_PURCHASE_SPEAKER,

        MSG_DB_LOG_TECH_RESEARCH,

        MSG_DB_LOG_COMPANY_CREATE,

        MSG_DB_LOG_COMPANY_DONATE,

        MSG_DB_LOG_PURCHASE_RAFFLE_SHOT,
        MSG_DB_LOG_RAFFLE,

        /// <summary>
        /// The last member, written without a trailing comma. A member appended after it takes the
        /// next number and leaves every existing value unchanged, unlike an insertion earlier in
        /// the list.
        /// </summary>
        MSG_DB_LOG_PLAYER_BATTLE
    }
}
