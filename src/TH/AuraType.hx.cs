/*
 * Aura kinds: zero means none, one means damage immunity.
 */
namespace TH
{
    public enum AuraType
    {
		ART_NONE						= 0,
		ART_DAMAGE_IMMUNITY				= 1
    }
}
