/*
 * Four tank classes, numbered from zero; TC_COUNT equals 4, the number of real classes.
 */
namespace TH
{
	public enum TankClass
	{
		TC_LIGHT_TANK,
		TC_MEDIUM_TANK,
		TC_HEAVY_TANK,
		TC_TANK_DESTROYER,
		TC_COUNT
	}
}
