/*
 * Drives the hall stage through a fixed sequence. Enter shows a loading screen, creates a Garage
 * and requests every data bundle whose manager is not yet filled, and Update then steps a state
 * machine from LoadingData through LoadingScene and WaitingPlayerInfo to Processing. Both loading
 * phases share one ResourceLoadingListener, which is polled each frame to drive the loading bar,
 * with data weighted 0.3 and the scene 0.7. Once the local player's state gets past the pre-login
 * states, the hall GUI entities are created and Update is forwarded to the Garage. The public
 * Handle methods push LocalPlayer's current battle tank or crew into whichever GUI entities exist,
 * and Leave unhooks, removes and unloads everything.
 */
using UnityEngine;

namespace TH
{
    public class StageHall : Stage
    {
        /// <summary>
        /// Phases in the order they are entered. mState holds the default zero, Entered, until
        /// Enter sets LoadingData, and Update has no branch for Entered, so Update does nothing
        /// before Enter runs.
        /// </summary>
        public enum State : int
        {
            Entered = 0,
            LoadingData = 1,
            LoadingScene = 2,
            WaitingPlayerInfo = 3,
            Processing = 4,
        }

        /// <summary>
        /// Share of the loading bar given to the data phase; the bar sits at exactly this value
        /// when data parsing finishes.
        /// </summary>
        public static float LoadingDataProgressWeight = 0.3f;
        /// <summary>
        /// Share given to the scene phase, stacked on top of the data share. With the defaults, 0.3
        /// + 0.7 brings the bar to 1.0 when the scene bundle completes. Both weights are public
        /// static and writable, so changing one without the other makes the final value differ from
        /// 1.0.
        /// </summary>
        public static float LoadingSceneProgressWeight = 0.7f;

        /// <summary>
        /// Current phase. In this class only Enter and the Update helpers assign it, and each
        /// assignment moves it one step forward.
        /// </summary>
        protected State mState;
        /// <summary>
        /// Reused for both loading phases: it is cleared and restarted for the scene bundle after
        /// the data phase, then cleared again once the scene is loaded.
        /// </summary>
        protected ResourceLoadingListener mLoadingListener;
        /// <summary>
        /// Created in Enter and destroyed in Unload. FrameEnded, the Processing branch of Update
        /// and every Handle method dereference it, so they rely on Enter having run.
        /// </summary>
        protected Garage mGarage;

        public StageHall()
        {
        }

        /// <summary>
        /// The loading entity must be added here because UpdateLoadingData and UpdateLoadingScene
        /// fetch it every frame without a null check.
        /// </summary>
        public override void Enter()
        {
            GUISystem.Instance.AddEntity<GUIEntityLoading>();
            mGarage = new Garage();


            // PrepareData's load requests are issued between BeginSources and EndSources, and
            // UpdateLoadingData then polls this listener's IsCompleted and GetProgress. If every
            // data manager is already loaded, PrepareData issues no requests.
            mLoadingListener = new ResourceLoadingListener();
            mLoadingListener.BeginSources();
            PrepareData();
            mLoadingListener.EndSources();

            mState = State.LoadingData;
        }

        /// <summary>
        /// Tears the hall down in a fixed order: the GUI hook first, then the GUI entities, then
        /// the music, and finally resources through Unload.
        /// </summary>
        public override void Leave()
        {
            // Unsubscribed before any removal so that, if EntityRemoved fires for the removals
            // below, HandleGUIEntityRemoved cannot add a hint window back during teardown. With a
            // standard event, removing a handler that was never added (leaving before Processing)
            // has no effect.
            GUISystem.Instance.EntityRemoved -= HandleGUIEntityRemoved;
            // The loading screen is included for the case where the stage is left before loading
            // finished. The list also covers windows this class never opens itself, such as the
            // garage and quest windows.
            GUISystem.Instance.RemoveEntity<GUIEntityLoading>();
            GUISystem.Instance.RemoveEntity<GUIEntityLoginQueue>();
            GUISystem.Instance.RemoveEntity<GUIEntityCreatePlayer>();
            GUISystem.Instance.RemoveEntity<GUIEntityGarage>();
            GUISystem.Instance.RemoveEntity<GUIEntitySettings>();
            GUISystem.Instance.RemoveEntity<GUIEntityQuest>();
            GUISystem.Instance.RemoveEntity<GUIEntityAuctionHouse>();
            GUISystem.Instance.RemoveEntity<GUIEntityLadder>();
            GUISystem.Instance.RemoveEntity<GUIEntityRank>();
            GUISystem.Instance.RemoveEntity<GUIEntityPlayerStats>();
            GUISystem.Instance.RemoveEntity<GUIEntityPlatoon>();
            GUISystem.Instance.RemoveEntity<GUIEntitySocial>();
            GUISystem.Instance.RemoveEntity<GUIEntityGuide>();
            GUISystem.Instance.RemoveEntity<GUIEntityHint>();
            GUISystem.Instance.RemoveEntity<GUIEntityBattleReport>();
            GUISystem.Instance.RemoveEntity<GUIEntityModule>();
            GUISystem.Instance.RemoveEntity<GUIEntityRecruit>();
            GUISystem.Instance.RemoveEntity<GUIEntityBarrack>();
            GUISystem.Instance.RemoveEntity<GUIEntityCrewPanel>();
            GUISystem.Instance.RemoveEntity<GUIEntityAmmunition>();
            GUISystem.Instance.RemoveEntity<GUIEntityTechTree>();
            GUISystem.Instance.RemoveEntity<GUIEntityExterior>();
            GUISystem.Instance.RemoveEntity<GUIEntityBattleQueue>();
            GUISystem.Instance.RemoveEntity<GUIEntityAntiAddiction>();
            GUISystem.Instance.RemoveEntity<GUIEntityPremiumAccount>();
            GUISystem.Instance.RemoveEntity<GUIEntityRewardNotification>();
            GUISystem.Instance.RemoveEntity<GUIEntityCompanySkillBar>();
            GUISystem.Instance.RemoveEntity<GUIEntityPlayerInfo>();
            GUISystem.Instance.RemoveEntity<GUIEntityBattleMenu>();
            GUISystem.Instance.RemoveEntity<GUIEntityPlayerBar>();
            GUISystem.Instance.RemoveEntity<GUIEntityServiceBar>();
            GUISystem.Instance.RemoveEntity<GUIEntityBonusBar>();
            GUISystem.Instance.RemoveEntity<GUIEntityBeginner>();
            GUISystem.Instance.RemoveEntity<GUIEntityBonus>();
            GUISystem.Instance.RemoveEntity<GUIEntityOnline>();
            GUISystem.Instance.RemoveEntity<GUIEntityEvent>();
            GUISystem.Instance.RemoveEntity<GUIEntityRedeem>();
            GUISystem.Instance.RemoveEntity<GUIEntityRaffle>();
            GUISystem.Instance.RemoveEntity<GUIEntityChat>();
            GUISystem.Instance.RemoveEntity<GUIEntityTankNameBoard>();
            GUISystem.Instance.RemoveEntity<GUIEntityTankPanel>();
            GUISystem.Instance.RemoveEntity<GUIEntityTankSwitcher>();
            GUISystem.Instance.RemoveEntity<GUIEntityCompany>();
            GUISystem.Instance.RemoveEntity<GUIEntitySystemMessage>();
            GUISystem.Instance.RemoveEntity<GUIEntityNotificationBox>();
            GUISystem.Instance.RemoveEntity<GUIEntityBubbles>();
            GUISystem.Instance.RemoveEntity<GUIEntityHall>();

            // Stops the music started in UpdateWaitingPlayerInfo.
            MusicPlayer.Instance.Stop();

            // Resources are released only after all hall GUI entities are gone.
            Unload();
        }

        /// <summary>
        /// Runs one step per frame for the current phase. A loading step that advances mState lets
        /// the next phase begin on the following frame, not the same one.
        /// </summary>
        public override void Update(float deltaTime)
        {
            if (mState == State.LoadingData)
            {
                UpdateLoadingData();
            }
            else if (mState == State.LoadingScene)
            {
                UpdateLoadingScene();
            }
            else if (mState == State.WaitingPlayerInfo)
            {
                UpdateWaitingPlayerInfo();
            }
            else if (mState == State.Processing)
            {
                mGarage.Update(deltaTime);
            }
        }

        /// <summary>
        /// Unlike Update, this runs in every phase, so the garage receives FrameEnded even during
        /// loading. It needs the mGarage created in Enter.
        /// </summary>
        public override void FrameEnded(float deltaTime)
        {
            mGarage.FrameEnded(deltaTime);
        }

        /// <summary>
        /// Returns the garage created in Enter, or null before Enter has run.
        /// </summary>
        public Garage GetGarage()
        {
            return mGarage;
        }

        /// <summary>
        /// Called once the local player has been created. It refreshes each hall GUI entity that
        /// currently exists from LocalPlayer's battle tank and crew, skipping any that are absent.
        /// It opens the guide if CheckNeedShow says so, and reselects the battle tank in the garage
        /// last.
        /// </summary>
        public void HandlePlayerCreated()
        {
            GUIEntityPlayerInfo playerInfo = GUISystem.Instance.GetEntity<GUIEntityPlayerInfo>();
            if (playerInfo != null)
            {
                playerInfo.Refresh();
            }

            GUIEntityTankSwitcher tankSwitcher = GUISystem.Instance.GetEntity<GUIEntityTankSwitcher>();
            if (tankSwitcher != null)
            {
                tankSwitcher.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankNameBoard tankNameBoard = GUISystem.Instance.GetEntity<GUIEntityTankNameBoard>();
            if (tankNameBoard != null)
            {
                tankNameBoard.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankPanel tankPanel = GUISystem.Instance.GetEntity<GUIEntityTankPanel>();
            if (tankPanel != null)
            {
                tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityCrewPanel crewPanel = GUISystem.Instance.GetEntity<GUIEntityCrewPanel>();
            if (crewPanel != null)
            {
                crewPanel.SetCrew(LocalPlayer.Instance.GetBattleCrew());
            }

            GUIEntityServiceBar serviceBar = GUISystem.Instance.GetEntity<GUIEntityServiceBar>();
            if (serviceBar != null)
            {
                serviceBar.CheckAmmoWarning();
            }

            // The guide is added rather than fetched, so a guide window is created when needed,
            // unlike the other entities here, which are only refreshed if already present.
            if (GUIEntityGuide.CheckNeedShow())
            {
                GUIEntityGuide entity = GUISystem.Instance.AddEntity<GUIEntityGuide>();
                entity.RefreshGuideUI();
            }

            mGarage.SelectTank(LocalPlayer.Instance.GetBattleTank());
        }

        /// <summary>
        /// Refreshes the tank views and the garage window's list after a tank is added. The views
        /// and the garage selection follow LocalPlayer's battle tank, not the tank argument, so
        /// they show the same tank unless the battle tank itself changed.
        /// </summary>
        public void HandleTankAdded(uint tank)
        {
            GUIEntityTankSwitcher tankSwitcher = GUISystem.Instance.GetEntity<GUIEntityTankSwitcher>();
            if (tankSwitcher != null)
            {
                tankSwitcher.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankNameBoard tankNameBoard = GUISystem.Instance.GetEntity<GUIEntityTankNameBoard>();
            if (tankNameBoard != null)
            {
                tankNameBoard.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankPanel tankPanel = GUISystem.Instance.GetEntity<GUIEntityTankPanel>();
            if (tankPanel != null)
            {
                tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityGarage garage = GUISystem.Instance.GetEntity<GUIEntityGarage>();
            if (garage != null)
            {
                garage.HandleTankListChanged();
            }

            GUIEntityServiceBar serviceBar = GUISystem.Instance.GetEntity<GUIEntityServiceBar>();
            if (serviceBar != null)
            {
                serviceBar.CheckAmmoWarning();
            }
            mGarage.SelectTank(LocalPlayer.Instance.GetBattleTank());
        }

        /// <summary>
        /// When battleTank is true, every tank view is re-pointed to LocalPlayer's current battle
        /// tank after the removal. In every case the garage window's tank list is refreshed.
        /// </summary>
        public void HandleTankRemoved(uint tank, bool battleTank)
        {
            if (battleTank)
            {
                // Looks up the current battle tank in the depot. A null result passes the cast and
                // selects the branch that closes the ammunition and exterior windows, while a
                // non-Vehicle item would make the cast throw InvalidCastException.
                Vehicle vehicle = (Vehicle)LocalPlayer.Instance.GetDepot().GetItem(LocalPlayer.Instance.GetBattleTank());
                if (vehicle != null)
                {
                    GUIEntityAmmunition ammo = GUISystem.Instance.GetEntity<GUIEntityAmmunition>();
                    if (ammo != null)
                    {
                        ammo.SetTank(LocalPlayer.Instance.GetBattleTank());
                    }

                    GUIEntityExterior exterior = GUISystem.Instance.GetEntity<GUIEntityExterior>();
                    if (exterior != null)
                    {
                        exterior.SetTank(LocalPlayer.Instance.GetBattleTank());
                    }
                }
                else
                {
                    // With no battle-tank vehicle found, these two windows are closed instead of
                    // retargeted. Each is fetched first, so RemoveEntity only runs for a window
                    // that is open.
                    GUIEntityAmmunition ammo = GUISystem.Instance.GetEntity<GUIEntityAmmunition>();
                    if (ammo != null)
                    {
                        GUISystem.Instance.RemoveEntity<GUIEntityAmmunition>();
                    }

                    GUIEntityExterior exterior = GUISystem.Instance.GetEntity<GUIEntityExterior>();
                    if (exterior != null)
                    {
                        GUISystem.Instance.RemoveEntity<GUIEntityExterior>();
                    }
                }

                GUIEntityTankSwitcher tankSwitcher = GUISystem.Instance.GetEntity<GUIEntityTankSwitcher>();
                if (tankSwitcher != null)
                {
                    tankSwitcher.SetTank(LocalPlayer.Instance.GetBattleTank());
                }

                GUIEntityTankNameBoard tankNameBoard = GUISystem.Instance.GetEntity<GUIEntityTankNameBoard>();
                if (tankNameBoard != null)
                {
                    tankNameBoard.SetTank(LocalPlayer.Instance.GetBattleTank());
                }

                GUIEntityTankPanel tankPanel = GUISystem.Instance.GetEntity<GUIEntityTankPanel>();
                if (tankPanel != null)
                {
                    tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());
                }

                GUIEntityServiceBar serviceBar = GUISystem.Instance.GetEntity<GUIEntityServiceBar>();
                if (serviceBar != null)
                {
                    serviceBar.CheckAmmoWarning();
                }

                mGarage.SelectTank(LocalPlayer.Instance.GetBattleTank());
            }

            // Runs whether battleTank is true or false, since any removal changes the list.
            GUIEntityGarage garage = GUISystem.Instance.GetEntity<GUIEntityGarage>();
            if (garage != null)
            {
                garage.HandleTankListChanged();
            }
        }

        /// <summary>
        /// Called after the battle tank changes. This is the widest of the refreshes: it also
        /// retargets the ammunition and exterior windows and tells the garage window about the
        /// change, then selects the tank in the garage.
        /// </summary>
        public void HandleBattleTankSelected()
        {
            GUIEntityTankSwitcher tankSwitcher = GUISystem.Instance.GetEntity<GUIEntityTankSwitcher>();
            if (tankSwitcher != null)
            {
                tankSwitcher.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankNameBoard tankNameBoard = GUISystem.Instance.GetEntity<GUIEntityTankNameBoard>();
            if (tankNameBoard != null)
            {
                tankNameBoard.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityTankPanel tankPanel = GUISystem.Instance.GetEntity<GUIEntityTankPanel>();
            if (tankPanel != null)
            {
                tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityGarage garage = GUISystem.Instance.GetEntity<GUIEntityGarage>();
            if (garage != null)
            {
                garage.HandleBattleTankChanged();
            }

            GUIEntityServiceBar serviceBar = GUISystem.Instance.GetEntity<GUIEntityServiceBar>();
            if (serviceBar != null)
            {
                serviceBar.CheckAmmoWarning();
            }

            GUIEntityAmmunition ammo = GUISystem.Instance.GetEntity<GUIEntityAmmunition>();
            if (ammo != null)
            {
                ammo.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            GUIEntityExterior exterior = GUISystem.Instance.GetEntity<GUIEntityExterior>();
            if (exterior != null)
            {
                exterior.SetTank(LocalPlayer.Instance.GetBattleTank());
            }

            mGarage.SelectTank(LocalPlayer.Instance.GetBattleTank());
        }

        /// <summary>
        /// Called after the battle crew changes. The tank panel is refreshed too, with the battle
        /// tank rather than the crew, and the garage selection is left as it was.
        /// </summary>
        public void HandleBattleCrewSelected()
        {
            GUIEntityCrewPanel panel = GUISystem.Instance.GetEntity<GUIEntityCrewPanel>();
            if (panel != null)
            {
                panel.SetCrew(LocalPlayer.Instance.GetBattleCrew());
            }

            GUIEntityBarrack barrack = GUISystem.Instance.GetEntity<GUIEntityBarrack>();
            if (barrack != null)
            {
                barrack.HandleBattleCrewChanged();
            }

            GUIEntityTankPanel tankPanel = GUISystem.Instance.GetEntity<GUIEntityTankPanel>();
            if (tankPanel != null)
            {
                tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());
            }
        }

        /// <summary>
        /// Data phase step. While the listener is busy, its progress is mapped into the range 0 to
        /// LoadingDataProgressWeight; for example, 0.5 shows 0.15. Once the listener completes, the
        /// bundles are parsed, the bar is pinned at the weight and the scene phase starts.
        /// GetEntity is not null-checked, so this assumes the loading entity from Enter is still
        /// present.
        /// </summary>
        protected void UpdateLoadingData()
        {
            if (mLoadingListener.IsCompleted())
            {
                LoadData();
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(LoadingDataProgressWeight);

                // Cleared before the scene request so that the listener's progress in the next
                // phase covers only the scene bundle.
                mLoadingListener.ClearSources();
                mLoadingListener.BeginSources();
                PrepareScene();
                mLoadingListener.EndSources();

                mState = State.LoadingScene;
            }
            else
            {
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(mLoadingListener.GetProgress() * LoadingDataProgressWeight);
            }
        }

        /// <summary>
        /// Scene phase step. Progress runs from LoadingDataProgressWeight up to the sum of both
        /// weights; with the defaults, listener progress 0.5 shows 0.3 + 0.5 * 0.7 = 0.65. On
        /// completion the level is loaded and the stage moves on to wait for player info.
        /// </summary>
        protected void UpdateLoadingScene()
        {
            if (mLoadingListener.IsCompleted())
            {
                LoadScene();
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(LoadingDataProgressWeight + LoadingSceneProgressWeight);

                // Cleared but not restarted, because no later phase tracks loads.
                mLoadingListener.ClearSources();

                mState = State.WaitingPlayerInfo;
            }
            else
            {
                GUISystem.Instance.GetEntity<GUIEntityLoading>().SetProgress(LoadingDataProgressWeight + mLoadingListener.GetProgress() * LoadingSceneProgressWeight);
            }
        }

        /// <summary>
        /// Polls each frame until the local player's state is none of PS_NONE, PS_UNINITIALIZED and
        /// PS_AUTHENTICATED. Any other state, including PS_UNCREATED, builds the hall GUI and moves
        /// to Processing, so this body runs at most once per Enter.
        /// </summary>
        protected void UpdateWaitingPlayerInfo()
        {
            if (LocalPlayer.Instance.GetState() != PlayerState.PS_NONE &&
                LocalPlayer.Instance.GetState() != PlayerState.PS_UNINITIALIZED &&
                LocalPlayer.Instance.GetState() != PlayerState.PS_AUTHENTICATED)
            {
                // Base HUD entities are added in sequence, and each tank or crew view is set from
                // LocalPlayer right after it is created.
                GUISystem.Instance.AddEntity<GUIEntityHall>();
                GUISystem.Instance.AddEntity<GUIEntitySystemMessage>();
                GUIEntityTankSwitcher entity = GUISystem.Instance.AddEntity<GUIEntityTankSwitcher>();
                entity.SetTank(LocalPlayer.Instance.GetBattleTank());

                GUIEntityTankPanel tankPanel = GUISystem.Instance.AddEntity<GUIEntityTankPanel>();
                tankPanel.SetTank(LocalPlayer.Instance.GetBattleTank());

                GUIEntityTankNameBoard tankNameBoard = GUISystem.Instance.AddEntity<GUIEntityTankNameBoard>();
                tankNameBoard.SetTank(LocalPlayer.Instance.GetBattleTank());

                GUIEntityCrewPanel crewPanel = GUISystem.Instance.AddEntity<GUIEntityCrewPanel>();
                crewPanel.SetCrew(LocalPlayer.Instance.GetBattleCrew());

                GUISystem.Instance.AddEntity<GUIEntityChat>();

                GUIEntityServiceBar serviceBar = GUISystem.Instance.AddEntity<GUIEntityServiceBar>();
                serviceBar.CheckAmmoWarning();

                GUISystem.Instance.AddEntity<GUIEntityPlayerBar>();
                GUISystem.Instance.AddEntity<GUIEntityBonusBar>();
                GUISystem.Instance.AddEntity<GUIEntityPlayerInfo>();
                GUISystem.Instance.AddEntity<GUIEntityPremiumAccount>();
                GUISystem.Instance.AddEntity<GUIEntityAntiAddiction>();
                GUISystem.Instance.AddEntity<GUIEntityRewardNotification>();
                GUISystem.Instance.AddEntity<GUIEntityCompanySkillBar>();

                GUISystem.Instance.AddEntity<GUIEntityBubbles>();

                // 战报推送
                BattleReport report = LocalPlayer.Instance.GetBattleReportManager().GetReport(LocalPlayer.Instance.GetUnDeliveredBattleReport());
                // When the undelivered report id resolves to a report, it is shown once. Resetting
                // the id to Defines.INVALID_ID keeps it from being shown again on a later pass
                // through this method.
                if (report != null)
                {
                    GUIEntityBattleReport battleReport = GUISystem.Instance.AddEntity<GUIEntityBattleReport>();
                    battleReport.SetReport(report);

                    LocalPlayer.Instance.SetUnDeliveredBattleReport(Defines.INVALID_ID);
                }

                // 战队排名推送
                if (LocalPlayer.Instance.GetSocial().IsInPlatoon())
                {
                    GUISystem.Instance.AddEntity<GUIEntityPlatoon>();
                }

                // 引导开始
                if (GUIEntityGuide.CheckNeedShow())
                {
                    GUIEntityGuide guide = GUISystem.Instance.AddEntity<GUIEntityGuide>();
                    guide.RefreshGuideUI();
                }
                // 提示开始
                if (LocalPlayer.Instance.GetHint().CalculateHintType() != HintType.HT_INVALID)
                {
                    GUIEntityHint hint = GUISystem.Instance.AddEntity<GUIEntityHint>();
                    hint.RefreshHintUI();
                }
                // 创建角色
                if (LocalPlayer.Instance.GetState() == PlayerState.PS_UNCREATED)
                {
                    // Reached only for PS_UNCREATED, which the gate above lets through.
                    GUISystem.Instance.AddEntity<GUIEntityCreatePlayer>();
                }

                // The loading screen is removed before subscribing to EntityRemoved, so its
                // removal does not trigger a hint check. From here on, each window closed in the
                // hall goes through HandleGUIEntityRemoved until Leave unsubscribes.
                GUISystem.Instance.RemoveEntity<GUIEntityLoading>();
                GUISystem.Instance.EntityRemoved += HandleGUIEntityRemoved;
                // Called only here, before this first SelectTank of the Processing phase.
                mGarage.SetupBoothController();
                mGarage.SelectTank(LocalPlayer.Instance.GetBattleTank());
                // The argument is passed through to MusicPlayer unchanged; Leave stops this
                // playback.
                MusicPlayer.Instance.Play(2);

                // Set before OnLoadProcessApplications, so anything that call leads back into on
                // this stage already sees Processing.
                mState = State.Processing;
                LocalPlayer.Instance.GetSocial().OnLoadProcessApplications();
            }
        }

        /// <summary>
        /// Requests the bundle for each data manager that is not loaded yet; managers that are
        /// already filled cause no request. Each bundle name here must match the one read in
        /// LoadData, and both methods use the same IsLoaded checks, so only requested bundles are
        /// read.
        /// </summary>
        protected void PrepareData()
        {
            // 数据
            if (!RankDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("RankData.unity3d");
            }

            if (!TechDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("TechData.unity3d");
            }

            if (!ExteriorDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("ExteriorData.unity3d");
            }

            if (!BadgeDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("BadgeData.unity3d");
            }

            if (!ModuleDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("ModuleUpgradeData.unity3d");
            }

            if (!AmmoDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("AmmoData.unity3d");
            }

            // TankDataManager holds two data sets with separate flags and bundles, so it gets two
            // checks here and in LoadData.
            if (!TankDataManager.Instance.IsTankDataLoaded())
            {
                ResourceManager.Instance.Load("TankData.unity3d");
            }

            if (!TankDataManager.Instance.IsTankVisualDataLoaded())
            {
                ResourceManager.Instance.Load("TankVisualData.unity3d");
            }

            if (!MapDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("MapData.unity3d");
            }

            if (!QuestDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("QuestData.unity3d");
            }

            if (!EventDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("EventData.unity3d");
            }

            if (!BlockedTextDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("BlockedText.unity3d");
            }

            if (!CrewDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("CrewData.unity3d");
            }

            if (!MonthSignDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("MonthSignData.unity3d");
            }

            if (!ActivityRewardDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("ActivityRewardData.unity3d");
            }

            if (!RedeemDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("RedeemData.unity3d");
            }

            if (!CompanyLevelDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("CompanyLevel.unity3d");
            }

            if (!CompanySkillDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("CompanySkill.unity3d");
            }

            if (!RaffleDataManager.Instance.IsLoaded())
            {
                ResourceManager.Instance.Load("RaffleData.unity3d");
            }
        }

        /// <summary>
        /// Parses each bundle PrepareData requested. Load is called again by name to get its
        /// ResourceLoader, the TextAsset named like the bundle is read, its text is handed to the
        /// manager, and then the bundle is unloaded with true. This runs only after the listener
        /// reports completion.
        /// </summary>
        protected void LoadData()
        {
            if (!RankDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("RankData.unity3d");
                RankDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("RankData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("RankData.unity3d", true);
            }

            if (!TechDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("TechData.unity3d");
                TechDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("TechData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("TechData.unity3d", true);
            }

            if (!ExteriorDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("ExteriorData.unity3d");
                ExteriorDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("ExteriorData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("ExteriorData.unity3d", true);
            }

            if (!BadgeDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("BadgeData.unity3d");
                BadgeDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("BadgeData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("BadgeData.unity3d", true);
            }

            if (!ModuleDataManager.Instance.IsLoaded())
            {
                // This manager's bundle and asset are named ModuleUpgradeData, and its entry point
                // is LoadUpgradeData rather than Load.
                ResourceLoader loader = ResourceManager.Instance.Load("ModuleUpgradeData.unity3d");
                ModuleDataManager.Instance.LoadUpgradeData(((TextAsset)loader.GetDataStream().Load("ModuleUpgradeData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("ModuleUpgradeData.unity3d", true);
            }

            if (!AmmoDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("AmmoData.unity3d");
                AmmoDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("AmmoData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("AmmoData.unity3d", true);
            }

            // The check uses IsTankDataLoaded and the call uses LoadTankData, matching the first
            // of TankDataManager's two bundles.
            if (!TankDataManager.Instance.IsTankDataLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("TankData.unity3d");
                TankDataManager.Instance.LoadTankData(((TextAsset)loader.GetDataStream().Load("TankData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("TankData.unity3d", true);
            }

            if (!TankDataManager.Instance.IsTankVisualDataLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("TankVisualData.unity3d");
                TankDataManager.Instance.LoadTankVisualData(((TextAsset)loader.GetDataStream().Load("TankVisualData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("TankVisualData.unity3d", true);
            }

            if (!MapDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("MapData.unity3d");
                MapDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("MapData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("MapData.unity3d", true);
            }

            if (!QuestDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("QuestData.unity3d");
                QuestDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("QuestData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("QuestData.unity3d", true);
            }

            if (!EventDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("EventData.unity3d");
                EventDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("EventData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("EventData.unity3d", true);
            }

            if (!BlockedTextDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("BlockedText.unity3d");
                BlockedTextDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("BlockedText", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("BlockedText.unity3d", true);
            }

            if (!CrewDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("CrewData.unity3d");
                CrewDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("CrewData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("CrewData.unity3d", true);
            }

            if (!MonthSignDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("MonthSignData.unity3d");
                MonthSignDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("MonthSignData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("MonthSignData.unity3d", true);
            }

            if (!ActivityRewardDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("ActivityRewardData.unity3d");
                ActivityRewardDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("ActivityRewardData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("ActivityRewardData.unity3d", true);
            }

            if (!RedeemDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("RedeemData.unity3d");
                RedeemDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("RedeemData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("RedeemData.unity3d", true);
            }

            if (!CompanyLevelDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("CompanyLevel.unity3d");
                CompanyLevelDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("CompanyLevel", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("CompanyLevel.unity3d", true);
            }

            if (!CompanySkillDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("CompanySkill.unity3d");
                CompanySkillDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("CompanySkill", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("CompanySkill.unity3d", true);
            }

            if (!RaffleDataManager.Instance.IsLoaded())
            {
                ResourceLoader loader = ResourceManager.Instance.Load("RaffleData.unity3d");
                RaffleDataManager.Instance.Load(((TextAsset)loader.GetDataStream().Load("RaffleData", typeof(TextAsset))).text);

                ResourceManager.Instance.Unload("RaffleData.unity3d", true);
            }
        }

        /// <summary>
        /// The scene bundle is the only source the listener tracks during the scene phase.
        /// </summary>
        protected void PrepareScene()
        {
            ResourceManager.Instance.Load("THSceneHall.unity3d");
        }

        /// <summary>
        /// Application.CanStreamedLevelBeLoaded checks that the level is available. If it is not,
        /// no level is loaded, yet UpdateLoadingScene still moves on to WaitingPlayerInfo.
        /// </summary>
        protected void LoadScene()
        {
            if (Application.CanStreamedLevelBeLoaded("THSceneHall"))
            {
                Application.LoadLevel("THSceneHall");
            }
        }

        /// <summary>
        /// The garage is destroyed and the scene bundle unloaded first. UnloadUntouchedResources
        /// and Resources.UnloadUnusedAssets run last, after those two are released.
        /// </summary>
        protected void Unload()
        {
            mGarage.Destroy();
            ResourceManager.Instance.Unload("THSceneHall.unity3d", true);

            ResourceManager.Instance.UnloadUntouchedResources(true);
            Resources.UnloadUnusedAssets();
        }

        /// <summary>
        /// Runs for each GUI entity removed while subscribed. When the hint state is valid, it
        /// opens or refreshes the hint window. Closing the hint window itself is ignored;
        /// otherwise, closing it while a hint is still pending would reopen it at once.
        /// </summary>
        protected void HandleGUIEntityRemoved(GUIEntity entity)
        {
            // 如果是提示界面，则不检测是否需要提示
            if (entity is GUIEntityHint)
            {
                return;
            }

            // 如果当前窗口显示了模态窗口，不检测需要提示
            if (GUISystem.Instance.HasPopupEntity())
            {
                return;
            }

            // CalculateHintType returning HT_INVALID means there is nothing to show, and the
            // method returns without touching the hint window.
            if (LocalPlayer.Instance.GetHint().CalculateHintType() != HintType.HT_INVALID)
            {
                // An existing hint window is reused rather than added a second time, and in both
                // cases it is refreshed on the next frame.
                GUIEntityHint hint = GUISystem.Instance.GetEntity<GUIEntityHint>();
                if (hint == null)
                {
                    hint = GUISystem.Instance.AddEntity<GUIEntityHint>();
                }
                hint.RefreshHintUINextFrame();
            }
        }
    }
}
