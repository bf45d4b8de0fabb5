/*
 * Application status: pending at zero, then approved or rejected.
 */
namespace TH
{
    public enum CompanyApplicationStatus
    {
        CAS_PENDING = 0,
        CAS_APPROVED = 1,
        CAS_REJECTED = 2
    }
}
