/*
 * Names the tutorial's stages, with TS_COMPLETE as the final value.
 */
namespace TH
{
	public enum TutorialStep
	{
		TS_BASIC,
		TS_PENETRATION,
		TS_SNIPE,
		TS_COMPLETE
	}
}
