/*
 * A single collision outcome, not a flag set; TCR_NONE is zero and stands for no collision.
 */
namespace TH
{
	public enum TankCollisionResult
	{
		TCR_NONE,
		TCR_TERRAIN,
		TCR_ZONE,
		TCR_OBSTACLE,
		TCR_TANK
	}
}
