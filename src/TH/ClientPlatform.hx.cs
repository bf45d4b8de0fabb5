/*
 * Client platform: unknown at zero, otherwise web player or standalone.
 */
namespace TH
{
	public enum ClientPlatform
	{
		CP_UNKOWN       = 0,
		CP_WEBPLAYER    = 1,
		CP_STANDALONE   = 2
	}
}
