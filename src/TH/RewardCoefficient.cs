/*
 * Bit flags for reward multipliers; each member is a distinct power of two, so several can be
 * combined in one value.
 */
using System;

namespace TH
{
	[Flags]
	public enum RewardCoefficient
	{
		RCT_NONE = 0,
		RCT_PREMIUM_ACCOUNT = 1,
		RCT_PREMIUM_VEHICLE = 2,
		RCT_VEHICLE_DAILY_FIRST_VICTORY = 4,
		RCT_CONSECUTIVE_SIGNS = 8,
		RCT_DAILY_VICTORIES = 16,
		RCT_ADDICTION = 32
	}
}
