using UnityEngine;

namespace TH
{
	public static class Utility
	{
		/// <summary>
		/// Turns the emission of the node's particle systems on or off, with those of its
		/// descendants when includeChildren is set.
		/// </summary>
		public static void SetParticleEnabled(GameObject gameObject, bool enabled, bool includeChildren)
		{
			foreach (ParticleSystem system in gameObject.GetComponentsInChildren<ParticleSystem>())
			{
				if (includeChildren || system.gameObject == gameObject)
				{
					system.enableEmission = enabled;
				}
			}
		}

		/// <summary>
		/// The tank's loaded model, found by the name TankVisual.LoadEntity gives it:
		/// Player_&lt;guid&gt; or Bot_&lt;id&gt;.
		/// </summary>
		public static GameObject FindTankGameObject(Tank tank)
		{
			Tanker tanker = tank.GetTanker();

			if (tanker.GetTankerType() == TankerType.TT_PLAYER)
			{
				return GameObject.Find("Player_" + (tanker as Player).GetGUID());
			}

			return GameObject.Find("Bot_" + tanker.GetID());
		}
	}
}
