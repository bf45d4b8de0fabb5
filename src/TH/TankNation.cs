/*
 * Three nations, numbered from zero; TN_COUNT equals 3, the number of real nations.
 */
namespace TH
{
	public enum TankNation
	{
		TN_GERMANY,
		TN_USSR,
		TN_USA,
		TN_COUNT
	}
}
