/*
 * Contact relation: friend is zero, ignored is one.
 */
namespace TH
{
	public enum ContactFlags
	{
		CF_FRIEND   = 0,
		CF_IGNORED  = 1
	}
}
