/*
 * Collision bit flags that can be combined; TCF_ALL is -1, which sets every bit.
 */
using System;

namespace TH
{
	[Flags]
	public enum TankCollisionFlags
	{
		TCF_NONE = 0,
		TCF_TERRAIN = 1,
		TCF_ZONE = 2,
		TCF_OBSTACLE = 4,
		TCF_TANK = 8,
		TCF_ALL = -1
	}
}
