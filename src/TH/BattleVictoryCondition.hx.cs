/*
 * Ways a battle can end; BVC_COUNT equals the three conditions.
 */
namespace TH
{
	public enum BattleVictoryCondition
	{
		BVC_TIME_UP         = 0,
		BVC_TEAM_DESTROYED  = 1,
		BVC_BASE_CAPTURED   = 2,
		BVC_COUNT           = 3
	}
}
