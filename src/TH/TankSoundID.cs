/*
 * Tank sound IDs; COUNT equals 5, and NONE comes after it, outside that range.
 */
namespace TH
{
	public enum TankSoundID
	{
		ENGINE_IDLE,
		ENGINE_RUN,
		ENGINE_ACCELERATE,
		WHEELS_ROLL,
		TRACK_MOVE,
		COUNT,
		NONE
	}
}
