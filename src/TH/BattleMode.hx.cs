/*
 * Battle modes numbered 0 to 4; BM_COUNT equals 5, the number of modes before it.
 */
namespace TH
{
    public enum BattleMode
    {
        BM_STANDARD_PVP             = 0,
        BM_STANDARD_PVB             = 1,
        BM_BASIC_TUTORIAL           = 2,
        BM_INTERMEDIATE_TUTORIAL    = 3,
        BM_FREE_FOR_ALL             = 4,
        BM_COUNT                    = 5
    }
}
