// Stand-in for the game's server: the accounts and their players, loaded from a JSON file. The
// depot and the records are the client's own record classes, filled by their field names.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using TH;

namespace GameServer
{
    /// <summary>
    /// One login; mPlayer is null until the account has created its player.
    /// </summary>
    public class Account
    {
        public string mAccount;
        public string mPassword;
        public PlayerData mPlayer;

        /// <summary>
        /// Reads a JSON array of accounts. Keys are the field names; enums may be given by name.
        /// </summary>
        public static List<Account> Load(string path)
        {
            JsonSerializerOptions options = new JsonSerializerOptions();
            options.IncludeFields = true;
            options.ReadCommentHandling = JsonCommentHandling.Skip;
            options.Converters.Add(new JsonStringEnumConverter());
            return JsonSerializer.Deserialize<List<Account>>(File.ReadAllText(path), options);
        }
    }

    /// <summary>
    /// A created player as the server keeps it. Slots are shared by every kind of depot item.
    /// Fixed-size arrays of the records (modules, ammunition, skills) are given in full.
    /// </summary>
    public class PlayerData
    {
        public string mName = "";
        public uint mBattleTank = Defines.INVALID_ID;
        public uint mBattleCrew = Defines.INVALID_ID;
        public GuideStep mGuideStep = GuideStep.GS_WELCOME;
        public uint mHintFlags;
        public uint mUnDeliveredBattleReport = Defines.INVALID_ID;
        public List<VehicleInstance> mVehicles = new List<VehicleInstance>();
        public List<ModuleInstance> mModules = new List<ModuleInstance>();
        public List<CrewInstance> mCrews = new List<CrewInstance>();
        public List<ExteriorInstance> mExteriors = new List<ExteriorInstance>();
        public List<BadgeInstance> mBadges = new List<BadgeInstance>();
        public List<SpeakerInstance> mSpeakers = new List<SpeakerInstance>();
        public List<PlayerBattleResult> mBattleResults = new List<PlayerBattleResult>();
        public List<PlatoonMemberInfo> mPlatoon = new List<PlatoonMemberInfo>();
        public List<CompanyApplicationInfo> mCompanyApplications = new List<CompanyApplicationInfo>();

        /// <summary>
        /// The lowest slot that no depot item holds.
        /// </summary>
        public uint GetFreeSlot()
        {
            HashSet<uint> used = new HashSet<uint>();
            foreach (VehicleInstance item in mVehicles) used.Add(item.mSlot);
            foreach (ModuleInstance item in mModules) used.Add(item.mSlot);
            foreach (CrewInstance item in mCrews) used.Add(item.mSlot);
            foreach (ExteriorInstance item in mExteriors) used.Add(item.mSlot);
            foreach (BadgeInstance item in mBadges) used.Add(item.mSlot);
            foreach (SpeakerInstance item in mSpeakers) used.Add(item.mSlot);
            uint slot = 0;
            while (used.Contains(slot))
            {
                slot++;
            }
            return slot;
        }

        public VehicleInstance GetVehicle(uint slot)
        {
            foreach (VehicleInstance vehicle in mVehicles)
            {
                if (vehicle.mSlot == slot)
                {
                    return vehicle;
                }
            }
            return null;
        }

        public CrewInstance GetCrew(uint slot)
        {
            foreach (CrewInstance crew in mCrews)
            {
                if (crew.mSlot == slot)
                {
                    return crew;
                }
            }
            return null;
        }

        /// <summary>
        /// A vehicle of the given kind in a new free slot: no modules, exterior or badge, and no
        /// ammunition.
        /// </summary>
        public VehicleInstance AddVehicle(uint kind)
        {
            VehicleInstance vehicle = new VehicleInstance();
            vehicle.mSlot = GetFreeSlot();
            vehicle.mKind = kind;
            for (int ii = 0; ii < vehicle.mModules.Length; ii++)
            {
                vehicle.mModules[ii] = Defines.INVALID_ID;
            }
            vehicle.mExterior = Defines.INVALID_ID;
            vehicle.mBadge = Defines.INVALID_ID;
            mVehicles.Add(vehicle);
            return vehicle;
        }
    }
}
