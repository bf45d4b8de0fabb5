namespace TH
{
	/// <summary>
	/// Whoever drives a tank: a player or a bot.
	/// </summary>
	public abstract class Tanker
	{
		public abstract TankerType GetTankerType();

		public abstract uint GetID();

		/// <summary>
		/// The factors the tank's base stats are multiplied by.
		/// </summary>
		public abstract TankStatsModifier GetTankStatsModifier();
	}
}
