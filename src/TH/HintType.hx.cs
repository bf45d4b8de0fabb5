/*
 * Hint kinds run from 1 to 6, with HT_INVALID at zero; HT_COUNT has no explicit value, so it is 7.
 */
namespace TH
{
    public enum HintType
    {
        HT_INVALID                  = 0,
        HT_TECHTREE                 = 1,
        HT_PVB                      = 2,
        HT_BATTLE                   = 3,
        HT_ADD_FRIEND	            = 4,
        HT_CREW_TRAIN	            = 5,
        HT_MODULE_UPGRADE           = 6,
        HT_COUNT
    }
}
