/*
 * Member positions run from none to warrior, and CMP_INVALID ends at 4.
 */
namespace TH
{
    public enum CompanyMemberPosition
    {
        CMP_NONE            = 0,
        CMP_COMMANDER       = 1,
        CMP_VICECOMMANER    = 2,
        CMP_WARRIOR         = 3,
        CMP_INVALID         = 4
    }
}
