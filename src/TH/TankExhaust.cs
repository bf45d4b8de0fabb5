using UnityEngine;

namespace TH
{
	/// <summary>
	/// The particle systems on one exhaust node of the model.
	/// </summary>
	public class TankExhaust
	{
		protected GameObject mGameObject = null;

		public void Setup(GameObject exhaustGameObject)
		{
			mGameObject = exhaustGameObject;
		}

		public void SetEnabled(bool enabled)
		{
			Utility.SetParticleEnabled(mGameObject, enabled, true);
		}
	}
}
