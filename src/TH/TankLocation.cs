/*
 * Where a tank is located; TL_NONE is zero, so it is the default value.
 */
namespace TH
{
	public enum TankLocation
	{
		TL_NONE,
		TL_TERRAIN,
		TL_ZONE
	}
}
