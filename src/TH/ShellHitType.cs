/*
 * Kinds of object a shell can hit; SHT_NONE is zero and stands for no hit.
 */
namespace TH
{
	public enum ShellHitType
	{
		SHT_NONE,
		SHT_TANK,
		SHT_OBSTACLE,
		SHT_TERRAIN
	}
}
