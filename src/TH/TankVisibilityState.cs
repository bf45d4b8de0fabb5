/*
 * Tank visibility states; TVS_INVISIBLE is zero, so it is the default value.
 */
namespace TH
{
	public enum TankVisibilityState
	{
		TVS_INVISIBLE,
		TVS_SPOTTED,
		TVS_FADING,
		TVS_SPOTTED_BY_ALLY
	}
}
