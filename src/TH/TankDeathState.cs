/*
 * Tank life states; TDS_ALIVE is zero, so it is the default value of this type.
 */
namespace TH
{
	public enum TankDeathState
	{
		TDS_ALIVE,
		TDS_DESTROYED,
		TDS_UNSPAWNED
	}
}
