/*
 * A tanker for a real player: its GUID serves as both GUID and ID, and its stat factors come from
 * the battle info.
 */
namespace TH
{
	public class Player : Tanker
	{
		protected PlayerBattleInfo mBattleInfo;
		protected uint mGUID;

		public Player(PlayerBattleInfo battleInfo, uint guid)
		{
			mBattleInfo = battleInfo;
			mGUID = guid;
		}

		public PlayerBattleInfo GetBattleInfo()
		{
			return mBattleInfo;
		}

		public uint GetGUID()
		{
			return mGUID;
		}

		public override TankerType GetTankerType()
		{
			return TankerType.TT_PLAYER;
		}

		/// <summary>
		/// A player is known by its GUID.
		/// </summary>
		public override uint GetID()
		{
			return mGUID;
		}

		public override TankStatsModifier GetTankStatsModifier()
		{
			// Tank's constructor multiplies each base stat by this modifier's factors.
			return mBattleInfo.mTankStatsModifier;
		}
	}
}
