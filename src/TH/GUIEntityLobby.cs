/*
 * Lobby panels that each cache one piece of the local player's state for display: a name, a depot
 * vehicle or crew looked up by slot, the vehicle list, an ammo warning, the guide step, the
 * pending hint and a battle report. Nothing here pushes updates. Each panel copies its value only
 * when one of its Set, Refresh, Check or Handle methods runs, so callers must invoke those after
 * the player record or depot changes. Slot lookups go through LocalPlayer's depot and leave the
 * field null when the slot holds no item of the wanted type.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;

namespace TH
{
    public class GUIEntityLoading : GUIEntity
    {
        protected float mProgress;

        public float GetProgress()
        {
            return mProgress;
        }

        public void SetProgress(float progress)
        {
            mProgress = progress;
        }
    }

    /// <summary>
    /// Shows the player's name as the player record gives it.
    /// </summary>
    public class GUIEntityPlayerInfo : GUIEntity
    {
        protected string mName;

        public GUIEntityPlayerInfo()
        {
            // The name is read at construction, so a panel opened before any player record arrives
            // holds null until Refresh is called again.
            Refresh();
        }

        public string GetName()
        {
            return mName;
        }

        public void Refresh()
        {
            mName = LocalPlayer.Instance.GetName();
        }
    }

    /// <summary>
    /// A panel that shows one depot vehicle, looked up by its slot.
    /// </summary>
    public class GUIEntityTankView : GUIEntity
    {
        protected Vehicle mTank;

        public Vehicle GetTank()
        {
            return mTank;
        }

        public void SetTank(uint tank)
        {
            // The 'as' cast leaves mTank null when the slot's item is not a Vehicle, such as a
            // crew or badge slot, so GetTank can return null.
            mTank = LocalPlayer.Instance.GetDepot().GetItem(tank) as Vehicle;
        }
    }

    public class GUIEntityTankSwitcher : GUIEntityTankView
    {
    }

    public class GUIEntityTankPanel : GUIEntityTankView
    {
    }

    public class GUIEntityTankNameBoard : GUIEntityTankView
    {
    }

    public class GUIEntityAmmunition : GUIEntityTankView
    {
    }

    public class GUIEntityExterior : GUIEntityTankView
    {
    }

    public class GUIEntityCrewPanel : GUIEntity
    {
        protected Crew mCrew;

        public Crew GetCrew()
        {
            return mCrew;
        }

        public void SetCrew(uint crew)
        {
            // Same lookup as SetTank: mCrew is null when the slot does not hold a Crew.
            mCrew = LocalPlayer.Instance.GetDepot().GetItem(crew) as Crew;
        }
    }

    public class GUIEntityBarrack : GUIEntityCrewPanel
    {
        public void HandleBattleCrewChanged()
        {
            // Re-reads the battle crew slot from the player record, so it must run after that
            // record has been updated.
            SetCrew(LocalPlayer.Instance.GetBattleCrew());
        }
    }

    /// <summary>
    /// Lists the depot's vehicles and marks the battle tank.
    /// </summary>
    public class GUIEntityGarage : GUIEntityTankView
    {
        protected List<Vehicle> mVehicles = new List<Vehicle>();

        public List<Vehicle> GetVehicles()
        {
            return mVehicles;
        }

        public void HandleTankListChanged()
        {
            // Takes the depot's current list, then re-selects the battle tank, because an added or
            // removed vehicle may change which slot that is.
            mVehicles = LocalPlayer.Instance.GetDepot().GetVehicles();
            SetTank(LocalPlayer.Instance.GetBattleTank());
        }

        public void HandleBattleTankChanged()
        {
            SetTank(LocalPlayer.Instance.GetBattleTank());
        }
    }

    /// <summary>
    /// Warns when the battle tank carries no ammunition.
    /// </summary>
    public class GUIEntityServiceBar : GUIEntity
    {
        protected bool mAmmoWarning;

        public bool IsAmmoWarningShown()
        {
            return mAmmoWarning;
        }

        public void CheckAmmoWarning()
        {
            // With no battle tank set, or with its slot holding no Vehicle, vehicle is null and
            // the warning stays off.
            Vehicle vehicle = LocalPlayer.Instance.GetDepot().GetItem(LocalPlayer.Instance.GetBattleTank()) as Vehicle;
            mAmmoWarning = false;
            if (vehicle != null)
            {
                uint amount = 0;
                foreach (uint ammo in vehicle.GetInstance().mAmmoAmount)
                {
                    amount += ammo;
                }
                // Warns only when every ammunition count is zero; counts of 0, 0 and 3 sum to 3
                // and give no warning.
                mAmmoWarning = amount == 0;
            }
        }
    }

    public class GUIEntityGuide : GUIEntity
    {
        protected GuideStep mStep;

        public GuideStep GetStep()
        {
            return mStep;
        }

        /// <summary>
        /// The guide shows once the player is created, until the player completes or skips it.
        /// </summary>
        public static bool CheckNeedShow()
        {
            GuideStep step = LocalPlayer.Instance.GetGuideStep();
            return LocalPlayer.Instance.GetState() != PlayerState.PS_UNCREATED && step != GuideStep.GS_COMPLETE && step != GuideStep.GS_SKIP;
        }

        public void RefreshGuideUI()
        {
            // Stores the step at call time; later step changes show only after another call.
            mStep = LocalPlayer.Instance.GetGuideStep();
        }
    }

    public class GUIEntityHint : GUIEntity
    {
        protected HintType mHintType;
        protected bool mRefreshNextFrame;

        public HintType GetHintType()
        {
            return mHintType;
        }

        public void RefreshHintUI()
        {
            mHintType = LocalPlayer.Instance.GetHint().CalculateHintType();
        }

        public void RefreshHintUINextFrame()
        {
            // Defers the recompute: any number of requests made before the next Update collapse
            // into one CalculateHintType call there.
            mRefreshNextFrame = true;
        }

        public override void Update(float deltaTime)
        {
            if (mRefreshNextFrame)
            {
                mRefreshNextFrame = false;
                RefreshHintUI();
            }
        }
    }

    public class GUIEntityBattleReport : GUIEntity
    {
        protected BattleReport mReport;

        public BattleReport GetReport()
        {
            return mReport;
        }

        public void SetReport(BattleReport report)
        {
            mReport = report;
        }

        public override FormModes GetFormMode()
        {
            // Popup mode makes GUISystem.HasPopupEntity report true while this report is open.
            return FormModes.Popup;
        }
    }

    /// <summary>
    /// Asks for a name before the player exists; it closes when the server reports the player
    /// created.
    /// </summary>
    public class GUIEntityCreatePlayer : GUIEntity
    {
        public override FormModes GetFormMode()
        {
            // Modal also counts for GUISystem.HasPopupEntity while this form is open.
            return FormModes.Modal;
        }
    }
}
