/*
 * Tutorial guide steps in order; GS_SKIP follows GS_COMPLETE, and GS_COUNT equals seven.
 */
namespace TH
{
	public enum GuideStep
	{
		GS_WELCOME	            = 0,
		GS_COMBAT	            = 1,
		GS_GARAGE	            = 2,
		GS_PRACTICE	            = 3,
		GS_CONGRATULATION	    = 4,
		GS_COMPLETE	            = 5,
		GS_SKIP		            = 6,
		GS_COUNT	            = 7,
	}
}
