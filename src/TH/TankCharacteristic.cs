/*
 * Eleven tank stats, numbered from zero; TCH_COUNT equals 11.
 */
namespace TH
{
	public enum TankCharacteristic
	{
		TCH_HEALTH,
		TCH_TURRET_ARMOR,
		TCH_HULL_ARMOR,
		TCH_DAMAGE,
		TCH_FIRERATE,
		TCH_ACCURACY,
		TCH_PENETRATION,
		TCH_TURRET_TRAVERSE,
		TCH_TRAVERSE,
		TCH_SPEED,
		TCH_VIEW_RANGE,
		TCH_COUNT,
		/// <summary>
		/// Shares the value 11 with TCH_COUNT, so the two compare equal and cannot be told apart by
		/// number.
		/// </summary>
		TCH_DAMAGE_PER_MINUTE = 11
	}
}
