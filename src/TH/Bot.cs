namespace TH
{
	public class Bot : Tanker
	{
		protected uint mID;
		protected TankStatsModifier mTankStatsModifier = new TankStatsModifier();

		/// <summary>
		/// A bot's stats are its tank's base stats: every factor of its modifier is 1.
		/// </summary>
		public Bot(uint id)
		{
			mID = id;
			mTankStatsModifier.Reset();
		}

		public override TankerType GetTankerType()
		{
			return TankerType.TT_BOT;
		}

		public override uint GetID()
		{
			return mID;
		}

		public override TankStatsModifier GetTankStatsModifier()
		{
			return mTankStatsModifier;
		}
	}
}
