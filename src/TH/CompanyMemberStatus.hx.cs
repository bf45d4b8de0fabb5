/*
 * Member presence: offline is zero, online is one.
 */
namespace TH
{
    public enum CompanyMemberStatus
    {
        CMS_OFFLINE = 0,
        CMS_ONLINE = 1
    }
}
