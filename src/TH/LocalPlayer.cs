/*
 * Singleton state for the logged-in player, together with the network handlers that fill it. Its
 * constructor registers one handler per player message, so the handlers exist from the first
 * access to Instance. Each handler decodes its payload into fields, the depot, the social object
 * or the hint flags. Readers such as the lobby panels pull from the getters and see only what the
 * last processed message stored.
 */
using System.Collections.Generic;
using System.IO;

namespace TH
{
    /// <summary>
    /// The player logged in on this client, filled from the server's records. Each hall message
    /// updates the player and then calls its StageHall handler.
    /// </summary>
    public class LocalPlayer
    {
        private static LocalPlayer sInstance = new LocalPlayer();

        /// <summary>
        /// PS_NONE until a player record is read or login sets PS_AUTHENTICATED.
        /// </summary>
        protected PlayerState mState = PlayerState.PS_NONE;
        protected string mName;
        /// <summary>
        /// INVALID_ID means no tank or crew has been chosen until the player record fills these
        /// fields.
        /// </summary>
        protected uint mBattleTank = Defines.INVALID_ID;
        protected uint mBattleCrew = Defines.INVALID_ID;
        protected GuideStep mGuideStep;
        /// <summary>
        /// Same INVALID_ID meaning: no undelivered report until one is set.
        /// </summary>
        protected uint mUnDeliveredBattleReport = Defines.INVALID_ID;
        protected Depot mDepot = new Depot();
        protected BattleReportManager mBattleReportManager = new BattleReportManager();
        protected Social mSocial = new Social();
        protected Hint mHint = new Hint();
        protected List<Notification> mNotifications = new List<Notification>();

        public static LocalPlayer Instance
        {
            get { return sInstance; }
        }

        protected LocalPlayer()
        {
            // RegisterHandler replaces any earlier handler for the same message, so each of these
            // ten messages goes to this object unless code elsewhere registers over it later.
            NetworkManager network = NetworkManager.Instance;
            network.RegisterHandler(NetMessage.MSG_DEPOT_GET, HandleDepotGet);
            network.RegisterHandler(NetMessage.MSG_BATTLE_RESULT, HandleBattleResult);
            network.RegisterHandler(NetMessage.MSG_PLATOON_STATUS, HandlePlatoonStatus);
            network.RegisterHandler(NetMessage.MSG_COMPANY_APPLICATIONS_GET, HandleCompanyApplicationsGet);
            network.RegisterHandler(NetMessage.MSG_PLAYER_GET, HandlePlayerGet);
            network.RegisterHandler(NetMessage.MSG_PLAYER_CREATE, HandlePlayerCreate);
            network.RegisterHandler(NetMessage.MSG_VEHICLE_ADD, HandleVehicleAdd);
            network.RegisterHandler(NetMessage.MSG_VEHICLE_REMOVE, HandleVehicleRemove);
            network.RegisterHandler(NetMessage.MSG_SELECT_BATTLE_TANK, HandleSelectBattleTank);
            network.RegisterHandler(NetMessage.MSG_SELECT_BATTLE_CREW, HandleSelectBattleCrew);
        }

        public PlayerState GetState()
        {
            return mState;
        }

        public void SetState(PlayerState state)
        {
            mState = state;
        }

        public string GetName()
        {
            return mName;
        }

        public uint GetBattleTank()
        {
            return mBattleTank;
        }

        public uint GetBattleCrew()
        {
            return mBattleCrew;
        }

        public GuideStep GetGuideStep()
        {
            return mGuideStep;
        }

        public uint GetUnDeliveredBattleReport()
        {
            return mUnDeliveredBattleReport;
        }

        public void SetUnDeliveredBattleReport(uint id)
        {
            mUnDeliveredBattleReport = id;
        }

        public Depot GetDepot()
        {
            return mDepot;
        }

        public BattleReportManager GetBattleReportManager()
        {
            return mBattleReportManager;
        }

        public Social GetSocial()
        {
            return mSocial;
        }

        public Hint GetHint()
        {
            return mHint;
        }

        public List<Notification> GetNotifications()
        {
            return mNotifications;
        }

        protected static StageHall GetHall()
        {
            // The 'as' cast yields null when the current stage is some other Stage.
            return Game.Instance.GetStage() as StageHall;
        }

        protected void HandleDepotGet(BinaryReader br)
        {
            // A full depot message replaces the whole depot. Old items are cleared, then six
            // count-prefixed sections are read in fixed order: vehicles, modules, crews,
            // exteriors, badges, speakers. That order must match the sender's layout, because the
            // reader has no section markers.
            mDepot.ClearItems();
            // Each section starts with a 16-bit count; a count of 0 skips the loop, and 2 reads
            // two records of that type back to back.
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                VehicleInstance instance = new VehicleInstance();
                instance.Read(br);
                mDepot.StoreItem(new Vehicle(instance));
            }
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                ModuleInstance instance = new ModuleInstance();
                instance.Read(br);
                mDepot.StoreItem(new Module(instance));
            }
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                CrewInstance instance = new CrewInstance();
                instance.Read(br);
                mDepot.StoreItem(new Crew(instance));
            }
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                ExteriorInstance instance = new ExteriorInstance();
                instance.Read(br);
                mDepot.StoreItem(new Exterior(instance));
            }
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                BadgeInstance instance = new BadgeInstance();
                instance.Read(br);
                mDepot.StoreItem(new Badge(instance));
            }
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                SpeakerInstance instance = new SpeakerInstance();
                instance.Read(br);
                mDepot.StoreItem(new Speaker(instance));
            }
            // Runs once after all six sections are stored, so it sees every item of the new depot
            // rather than a half-filled one.
            mDepot.UpdateVehicleMountedItems();
        }

        protected void HandleBattleResult(BinaryReader br)
        {
            PlayerBattleResult result = new PlayerBattleResult();
            result.Read(br);
            // Only stores the report; nothing here notifies a panel.
            mBattleReportManager.AddReport(result);
        }

        protected void HandlePlatoonStatus(BinaryReader br)
        {
            List<PlatoonMemberInfo> members = new List<PlatoonMemberInfo>();
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                PlatoonMemberInfo member = new PlatoonMemberInfo();
                member.Read(br);
                members.Add(member);
            }
            // The list is rebuilt on each message, so a status with count 0 passes an empty list
            // rather than the previous members.
            mSocial.SetPlatoonMembers(members);
        }

        protected void HandleCompanyApplicationsGet(BinaryReader br)
        {
            List<CompanyApplicationInfo> applications = new List<CompanyApplicationInfo>();
            for (ushort i = br.ReadUInt16(); i > 0; --i)
            {
                CompanyApplicationInfo application = new CompanyApplicationInfo();
                application.Read(br);
                applications.Add(application);
            }
            mSocial.SetApplications(applications);
        }

        protected void HandlePlayerGet(BinaryReader br)
        {
            // Field order follows the record layout: state, name block, battle tank, battle crew,
            // guide step, hint flags, undelivered report.
            mState = (PlayerState)br.ReadUInt16();
            // The name is a fixed block of MAX_PLAYER_NAME_WSTR + 1 UTF-16LE units, and its
            // trailing NUL padding is trimmed, so a block holding "Ann" followed by NULs yields
            // "Ann".
            mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2)).TrimEnd((char)0);
            mBattleTank = br.ReadUInt32();
            mBattleCrew = br.ReadUInt32();
            mGuideStep = (GuideStep)br.ReadUInt16();
            mHint.SetFlags(br.ReadUInt32());
            mUnDeliveredBattleReport = br.ReadUInt32();
        }

        /// <summary>
        /// The new depot and player record come before this reply, so the panels read them.
        /// </summary>
        protected void HandlePlayerCreate(BinaryReader br)
        {
            // Any other error code leaves the form open and the hall untouched.
            if ((NetErrorCode)br.ReadUInt16() == NetErrorCode.ERR_SUCCESSED)
            {
                GUISystem.Instance.RemoveEntity<GUIEntityCreatePlayer>();
                GetHall().HandlePlayerCreated();
            }
        }

        protected void HandleVehicleAdd(BinaryReader br)
        {
            VehicleInstance instance = new VehicleInstance();
            instance.Read(br);
            mDepot.StoreItem(new Vehicle(instance));
            // Refreshed after the store, as in HandleDepotGet, before the hall hears of the new
            // slot.
            mDepot.UpdateVehicleMountedItems();
            GetHall().HandleTankAdded(instance.mSlot);
        }

        protected void HandleVehicleRemove(BinaryReader br)
        {
            uint vehicle = br.ReadUInt32();
            uint battleTank = br.ReadUInt32();
            // Computed before mBattleTank is overwritten with the server's replacement, since
            // after that the comparison would test the new value.
            bool wasBattleTank = vehicle == mBattleTank;
            mDepot.RemoveItem(vehicle);
            mBattleTank = battleTank;
            GetHall().HandleTankRemoved(vehicle, wasBattleTank);
        }

        protected void HandleSelectBattleTank(BinaryReader br)
        {
            // The field is updated before the hall is told, so hall code reading GetBattleTank
            // sees the new slot.
            mBattleTank = br.ReadUInt32();
            GetHall().HandleBattleTankSelected();
        }

        protected void HandleSelectBattleCrew(BinaryReader br)
        {
            // Same order for the crew: store first, then notify.
            mBattleCrew = br.ReadUInt32();
            GetHall().HandleBattleCrewSelected();
        }
    }
}
