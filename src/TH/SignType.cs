/*
 * Two sign kinds, numbered from zero; ST_COUNT equals 2, the number of real kinds.
 */
namespace TH
{
	public enum SignType
	{
		ST_NORMAL,
		ST_SUPPLEMENT,
		ST_COUNT
	}
}
