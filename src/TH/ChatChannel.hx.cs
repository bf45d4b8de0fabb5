/*
 * Chat channels; whispers are addressed either by name or by ID.
 */
namespace TH
{
	public enum ChatChannel
	{
		CC_WORLD		    = 0,
        CC_WHISPER_BY_NAME	= 1,
        CC_WHISPER_BY_ID	= 2,
		CC_PLATOON	    	= 3,
		CC_COMPANY      	= 4,
		CC_BROADCAST    	= 5
	}
}
