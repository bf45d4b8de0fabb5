/*
 * Gives each data table one lazily created, process-wide manager that wraps a DataTable and adds
 * lookups over its rows. Most managers derive from DataManager, whose self-referencing parameter M
 * lets Instance return the derived type; ModuleDataManager and TankDataManager repeat that
 * singleton pattern by hand, the latter over two tables. A table's text must be passed to Load
 * before lookups can find rows; an unloaded table finds nothing.
 */
using System.Collections.Generic;

namespace TH
{
    /// <summary>
    /// A singleton data manager over one table: StageLogin and StageHall check IsLoaded and pass
    /// the bundle's TextAsset text to Load.
    /// </summary>
    public class DataManager<M, T> where M : DataManager<M, T>, new() where T : new()
    {
        /// <summary>
        /// Static fields of a generic class exist once per closed type, so each derived manager
        /// keeps its own instance.
        /// </summary>
        private static M sInstance;

        protected DataTable<T> mTable = new DataTable<T>();

        public static M Instance
        {
            get
            {
                if (sInstance == null)
                {
                    // Possible only because M is constrained to new(); the instance then lives for
                    // the rest of the process.
                    sInstance = new M();
                }
                return sInstance;
            }
        }

        /// <summary>
        /// True only once a Load has finished, since DataTable sets its flag at the end of parsing.
        /// </summary>
        public bool IsLoaded()
        {
            return mTable.IsLoaded();
        }

        /// <summary>
        /// Calling it again replaces all rows, as DataTable.Load clears them before reading.
        /// </summary>
        public void Load(string text)
        {
            mTable.Load(text);
        }
    }

    public class ServerDataManager : DataManager<ServerDataManager, ServerData>
    {
        /// <summary>The first server of the table, the one the login connects to; null when none.</summary>
        public ServerData GetServerData()
        {
            List<ServerData> rows = mTable.GetRows();
            return rows.Count > 0 ? rows[0] : null;
        }
    }

    public class TextDataManager : DataManager<TextDataManager, StringData>
    {
        /// <summary>The text of that kind; the kind's own name when the table has none.</summary>
        public string GetText(TextKind kind)
        {
            // Find matches the row's mKind, so the enum's numeric value must equal the mKind
            // written in the text table.
            StringData data = mTable.Find((uint)kind);
            // A missing row yields the enum member's name instead of null, so a missing entry
            // still gives printable text.
            return data != null ? data.mText : kind.ToString();
        }
    }

    public class MusicDataManager : DataManager<MusicDataManager, MusicData>
    {
        public MusicData GetData(uint kind)
        {
            return mTable.Find(kind);
        }
    }

    public class RankDataManager : DataManager<RankDataManager, RankData>
    {
    }

    public class TechDataManager : DataManager<TechDataManager, TechData>
    {
        /// <summary>The tech that unlocks the tank, or null when the tank has no tech entry.</summary>
        public TechData GetDataByTank(uint tankKind)
        {
            // Scans rows in file order; if several rows share the tank kind, the first one is
            // returned.
            foreach (TechData data in mTable.GetRows())
            {
                if (data.mTankKind == tankKind)
                {
                    return data;
                }
            }
            return null;
        }
    }

    public class ExteriorDataManager : DataManager<ExteriorDataManager, ExteriorData>
    {
        /// <summary>
        /// The exterior, badge and ammo managers share this direct lookup by mKind and return
        /// whatever Find returns for an unknown kind.
        /// </summary>
        public ExteriorData GetData(uint kind)
        {
            return mTable.Find(kind);
        }
    }

    public class BadgeDataManager : DataManager<BadgeDataManager, BadgeData>
    {
        public BadgeData GetData(uint kind)
        {
            return mTable.Find(kind);
        }
    }

    public class AmmoDataManager : DataManager<AmmoDataManager, AmmoData>
    {
        public AmmoData GetData(uint kind)
        {
            return mTable.Find(kind);
        }
    }

    /// <summary>The module upgrade table, read through LoadUpgradeData; its rows are keyed by tank grade and module grade.</summary>
    public class ModuleDataManager
    {
        /// <summary>
        /// The same lazy singleton as DataManager, written out because this class does not derive
        /// from it.
        /// </summary>
        private static ModuleDataManager sInstance;

        protected DataTable<ModuleUpgradeData> mUpgradeTable = new DataTable<ModuleUpgradeData>();

        public static ModuleDataManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new ModuleDataManager();
                }
                return sInstance;
            }
        }

        public bool IsLoaded()
        {
            return mUpgradeTable.IsLoaded();
        }

        public void LoadUpgradeData(string text)
        {
            mUpgradeTable.Load(text);
        }

        /// <summary>The upgrade to that module grade on a tank of that grade, or null.</summary>
        public ModuleUpgradeData GetUpgradeData(ushort tankGrade, ushort moduleGrade)
        {
            // Rows are indexed by mKind only, so this two-key lookup scans every row; the first
            // match in file order wins.
            foreach (ModuleUpgradeData data in mUpgradeTable.GetRows())
            {
                if (data.mTankGrade == tankGrade && data.mModuleGrade == moduleGrade)
                {
                    return data;
                }
            }
            return null;
        }
    }

    /// <summary>Tank data and tank visual data come from separate bundles, each with its own loaded flag.</summary>
    public class TankDataManager
    {
        private static TankDataManager sInstance;

        /// <summary>
        /// Loaded separately: one table can be ready while the other is not, so check the matching
        /// flag before calling its Get.
        /// </summary>
        protected DataTable<TankData> mTankTable = new DataTable<TankData>();
        protected DataTable<TankVisualData> mTankVisualTable = new DataTable<TankVisualData>();

        public static TankDataManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new TankDataManager();
                }
                return sInstance;
            }
        }

        public bool IsTankDataLoaded()
        {
            return mTankTable.IsLoaded();
        }

        public bool IsTankVisualDataLoaded()
        {
            return mTankVisualTable.IsLoaded();
        }

        public void LoadTankData(string text)
        {
            mTankTable.Load(text);
        }

        public void LoadTankVisualData(string text)
        {
            mTankVisualTable.Load(text);
        }

        public TankData GetTankData(uint kind)
        {
            // Before LoadTankData the key map is empty and nothing is found.
            return mTankTable.Find(kind);
        }

        public TankVisualData GetTankVisualData(uint kind)
        {
            return mTankVisualTable.Find(kind);
        }
    }

    /// <summary>
    /// These managers add no lookups; as mTable is protected, their rows are reached only by code
    /// inside such classes, and outside callers get just IsLoaded and Load.
    /// </summary>
    public class MapDataManager : DataManager<MapDataManager, MapData>
    {
    }

    public class QuestDataManager : DataManager<QuestDataManager, QuestData>
    {
    }

    public class EventDataManager : DataManager<EventDataManager, EventData>
    {
    }

    public class BlockedTextDataManager : DataManager<BlockedTextDataManager, BlockedTextData>
    {
    }

    public class CrewDataManager : DataManager<CrewDataManager, CrewData>
    {
    }

    public class MonthSignDataManager : DataManager<MonthSignDataManager, MonthSignData>
    {
    }

    public class ActivityRewardDataManager : DataManager<ActivityRewardDataManager, ActivityRewardData>
    {
    }

    public class RedeemDataManager : DataManager<RedeemDataManager, RedeemData>
    {
    }

    public class CompanyLevelDataManager : DataManager<CompanyLevelDataManager, CompanyLevelData>
    {
    }

    public class CompanySkillDataManager : DataManager<CompanySkillDataManager, CompanySkillData>
    {
    }

    public class RaffleDataManager : DataManager<RaffleDataManager, RaffleData>
    {
    }
}
