/*
 * Kinds of tanker; TT_NONE is zero, so it is the default value.
 */
namespace TH
{
	public enum TankerType
	{
		TT_NONE,
		TT_PLAYER,
		TT_BOT
	}
}
