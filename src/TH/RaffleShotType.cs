/*
 * Two raffle shot kinds, numbered from zero; RST_COUNT equals 2, the number of real kinds.
 */
namespace TH
{
	public enum RaffleShotType
	{
		RST_NORMAL,
		RST_SPECIAL,
		RST_COUNT
	}
}
