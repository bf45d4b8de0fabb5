/*
 * Company membership events; resignations split into by-operation and by-time cases, values 2 and
 * 3.
 */
namespace TH
{
    public enum CompanyEventType
    {
        CET_NEW_MEMBER              = 0,
        CET_LEFT_MEMBER             = 1,
        CET_RESIGN_BY_OPERATION     = 2,
        CET_RESIGN_BY_TIME          = 3,
        CET_PROMOTE                 = 4,
        CET_DEMOTE                  = 5
    }
}
