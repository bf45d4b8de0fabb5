/*
 * Kinds of owned items, with IT_NONE at zero as the default.
 */
namespace TH
{
    public enum ItemType
    {	
        IT_NONE       = 0,
        IT_VEHICLE    = 1,
        IT_MODULE     = 2,
        IT_EXTERIOR   = 3,
        IT_BADGE      = 4,
        IT_CREW       = 5,
        IT_SPEAKER    = 6
    }
}
