/*
 * A viewport and five checkpoints on a tank; TVP_COUNT equals 6.
 */
namespace TH
{
	public enum TankVisibilityPoint
	{
		TVP_VIEWPORT,
		TVP_CHECKPOINT_TOP,
		TVP_CHECKPOINT_FRONT,
		TVP_CHECKPOINT_REAR,
		TVP_CHECKPOINT_LEFT,
		TVP_CHECKPOINT_RIGHT,
		TVP_COUNT
	}
}
