/*
 * Front, sides and rear zones for both hull and turret; THP_COUNT equals 6.
 */
namespace TH
{
	public enum TankHitPart
	{
		THP_HULL_FRONT,
		THP_HULL_SIDES,
		THP_HULL_REAR,
		THP_TURRET_FRONT,
		THP_TURRET_SIDES,
		THP_TURRET_REAR,
		THP_COUNT
	}
}
