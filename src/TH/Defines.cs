namespace TH
{
    /// <summary>
    /// Limits and rates shared with the server; the record readers size their fixed blocks and
    /// arrays with them.
    /// </summary>
    public static class Defines
    {
        public const int MAX_PLAYER_NAME_WSTR = 16;
        public const int MAX_COMPANY_NAME_WSTR = 16;
        public const int MAX_COMPANY_PROFILE_WSTR = 64;
        public const int MAX_COMPANY_BULLETIN_WSTR = 128;
        public const uint MAX_AMMO_TYPE = 3;
        public const uint MAX_MODULE_SLOTS = 8;
        public const uint MAX_CREW_SKILLS = 3;
        public const int MAX_COMPANY_EVENT_PARAMETERS = 2;
        public const int QUEST_CONDITION_COUNT = 3;
        public const int QUEST_CONDITION_DATA_COUNT = 4;
        public const int MAX_PLAYERS_PER_BATTLE_TEAM = 5;
        public const int EXTERIOR_PERIOD_COUNT = 3;
        public const int MAX_TANK_EXHAUSTS = 2;
        public const uint INVALID_ID = 0xFFFFFFFF;
        public const float GOLD_SILVER_EXCHANGE = 10f;
        public const float ITEM_SOLD_DEPRECIATION = 0.5f;
    }
}
