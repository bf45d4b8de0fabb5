/*
 * Keeps the player's platoon members and company applications, each list stored as the caller
 * hands it over. Being in a platoon means only that the member list is not empty.
 * OnLoadProcessApplications moves every settled application off the list and into LocalPlayer's
 * notifications, leaving pending ones for a later pass.
 */
using System.Collections.Generic;

namespace TH
{
    public class Notification
    {
        public NotificationType mType;
        public string mName;

        public Notification(NotificationType type, string name)
        {
            mType = type;
            mName = name;
        }
    }

    /// <summary>
    /// The player's platoon and company applications.
    /// </summary>
    public class Social
    {
        protected List<PlatoonMemberInfo> mPlatoonMembers = new List<PlatoonMemberInfo>();
        protected List<CompanyApplicationInfo> mApplications = new List<CompanyApplicationInfo>();

        public void SetPlatoonMembers(List<PlatoonMemberInfo> members)
        {
            // The list itself is kept, not copied.
            mPlatoonMembers = members;
        }

        public void SetApplications(List<CompanyApplicationInfo> applications)
        {
            mApplications = applications;
        }

        public List<CompanyApplicationInfo> GetApplications()
        {
            return mApplications;
        }

        public bool IsInPlatoon()
        {
            return mPlatoonMembers.Count > 0;
        }

        /// <summary>
        /// Each approved or rejected application becomes a notification and leaves the list;
        /// pending ones stay.
        /// </summary>
        public void OnLoadProcessApplications()
        {
            // Loops over a copy because the body removes from mApplications, and changing a list
            // while enumerating it throws.
            foreach (CompanyApplicationInfo application in mApplications.ToArray())
            {
                if (application.mStatus == (ushort)CompanyApplicationStatus.CAS_PENDING)
                {
                    continue;
                }
                // Any status other than pending or approved is reported as a rejection.
                NotificationType type = application.mStatus == (ushort)CompanyApplicationStatus.CAS_APPROVED ? NotificationType.NT_COMPANY_APPROVED : NotificationType.NT_COMPANY_REJECTED;
                LocalPlayer.Instance.GetNotifications().Add(new Notification(type, application.mName));
                mApplications.Remove(application);
            }
        }
    }
}
