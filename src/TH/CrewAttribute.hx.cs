/*
 * Four crew attribute groups; CA_COUNT equals four.
 */
namespace TH
{
    public enum CrewAttribute
    {
        CA_OFFENSIVE    = 0,
        CA_DEFENSE      = 1,
        CA_MOBILITY     = 2,
        CA_SUPPORT      = 3,
        CA_COUNT        = 4
    }
}
