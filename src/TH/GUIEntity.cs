/*
 * Declares the base panel type and many panel types that inherit its defaults unchanged. A panel
 * changes behaviour only by overriding GetFormMode, to report a mode other than Normal, or Update,
 * which gets the time passed by its caller; no subclass here overrides either, so each reports
 * Normal and does nothing on update.
 */
using Bitverse.Unity.Gui;

namespace TH
{
    /// <summary>
    /// A panel of the game's GUI, opened and closed through GUISystem. Panels are Normal unless they
    /// say otherwise; a Modal or Popup one keeps the hint panel from reopening.
    /// </summary>
    public class GUIEntity
    {
        /// <summary>
        /// Virtual so that a panel can report Modal or Popup instead.
        /// </summary>
        public virtual FormModes GetFormMode()
        {
            return FormModes.Normal;
        }

        /// <summary>
        /// Empty hook for per-frame work; deltaTime comes from the caller and is ignored here.
        /// </summary>
        public virtual void Update(float deltaTime)
        {
        }
    }

    /// <summary>
    /// Each of these classes only gives a panel a distinct type and keeps every base default.
    /// </summary>
    public class GUIEntityLoginQueue : GUIEntity
    {
    }

    public class GUIEntitySettings : GUIEntity
    {
    }

    public class GUIEntityQuest : GUIEntity
    {
    }

    public class GUIEntityAuctionHouse : GUIEntity
    {
    }

    public class GUIEntityLadder : GUIEntity
    {
    }

    public class GUIEntityRank : GUIEntity
    {
    }

    public class GUIEntityPlayerStats : GUIEntity
    {
    }

    public class GUIEntityPlatoon : GUIEntity
    {
    }

    public class GUIEntitySocial : GUIEntity
    {
    }

    public class GUIEntityModule : GUIEntity
    {
    }

    public class GUIEntityRecruit : GUIEntity
    {
    }

    public class GUIEntityTechTree : GUIEntity
    {
    }

    public class GUIEntityBattleQueue : GUIEntity
    {
    }

    public class GUIEntityAntiAddiction : GUIEntity
    {
    }

    public class GUIEntityPremiumAccount : GUIEntity
    {
    }

    public class GUIEntityRewardNotification : GUIEntity
    {
    }

    public class GUIEntityCompanySkillBar : GUIEntity
    {
    }

    public class GUIEntityBattleMenu : GUIEntity
    {
    }

    public class GUIEntityPlayerBar : GUIEntity
    {
    }

    public class GUIEntityBonusBar : GUIEntity
    {
    }

    public class GUIEntityBeginner : GUIEntity
    {
    }

    public class GUIEntityBonus : GUIEntity
    {
    }

    public class GUIEntityOnline : GUIEntity
    {
    }

    public class GUIEntityEvent : GUIEntity
    {
    }

    public class GUIEntityRedeem : GUIEntity
    {
    }

    public class GUIEntityRaffle : GUIEntity
    {
    }

    public class GUIEntityChat : GUIEntity
    {
    }

    public class GUIEntityCompany : GUIEntity
    {
    }

    public class GUIEntitySystemMessage : GUIEntity
    {
    }

    public class GUIEntityNotificationBox : GUIEntity
    {
    }

    public class GUIEntityBubbles : GUIEntity
    {
    }

    public class GUIEntityHall : GUIEntity
    {
    }
}
