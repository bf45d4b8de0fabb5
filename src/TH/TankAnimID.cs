/*
 * Tank animation IDs; COUNT equals 8, and NONE comes after it, so it is not a valid index.
 */
namespace TH
{
	public enum TankAnimID
	{
		START_MOVE_FORWARD,
		STOP_MOVE_FORWARD,
		START_MOVE_BACK,
		STOP_MOVE_BACK,
		FIRE,
		ATTACKED,
		WHEELS_TURN_FORWARD,
		WHEELS_TURN_BACK,
		COUNT,
		NONE
	}
}
