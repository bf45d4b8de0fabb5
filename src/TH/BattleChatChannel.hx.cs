/*
 * Battle chat scope; team is zero, so it is the default.
 */
namespace TH
{
	public enum BattleChatChannel
	{
		BCC_TEAM	= 0,
		BCC_ALL		= 1
	}	
}
