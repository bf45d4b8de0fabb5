/*
 * Bit flags that choose which targets a battle ray query considers; All is -1, which sets every
 * bit.
 */
using System;

namespace TH
{
	[Flags]
	public enum RayBattleQueryFlags
	{
		None = 0,
		Tank = 1,
		Obstacle = 2,
		Terrain = 4,
		All = -1
	}
}
