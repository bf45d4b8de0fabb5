using UnityEngine;

namespace TH
{
	/// <summary>
	/// Plays the TankAnimID clips on the model's Animation in three layers, base, track and gun,
	/// one clip per layer; a clip is named after its TankAnimID. NONE stops the layer. The track
	/// clips loop.
	/// </summary>
	public class TankAnimationManager
	{
		protected const int BaseLayer = 0;
		protected const int TrackLayer = 1;
		protected const int GunLayer = 2;

		protected Animation mAnimation = null;
		protected TankAnimID[] mLayers = { TankAnimID.NONE, TankAnimID.NONE, TankAnimID.NONE };

		/// <summary>
		/// Expects the tank's model loaded and named; a model without an Animation gets one.
		/// </summary>
		public void Setup(Tank tank)
		{
			GameObject model = Utility.FindTankGameObject(tank);
			mAnimation = model.GetComponent<Animation>();

			if (mAnimation == null)
			{
				mAnimation = model.AddComponent<Animation>();
			}

			mAnimation[TankAnimID.WHEELS_TURN_FORWARD.ToString()].wrapMode = WrapMode.Loop;
			mAnimation[TankAnimID.WHEELS_TURN_BACK.ToString()].wrapMode = WrapMode.Loop;
		}

		public void SetBaseAnimation(TankAnimID id, bool restart)
		{
			SetAnimation(BaseLayer, id, restart);
		}

		public void SetTrackAnimation(TankAnimID id, bool restart)
		{
			SetAnimation(TrackLayer, id, restart);
		}

		public void SetGunAnimation(TankAnimID id, bool restart)
		{
			SetAnimation(GunLayer, id, restart);
		}

		public bool IsAnimationPlaying(TankAnimID id)
		{
			return mAnimation != null && id != TankAnimID.NONE && mAnimation.IsPlaying(id.ToString());
		}

		/// <summary>
		/// The layer's clip is replaced. The same clip again keeps playing unless restart is set,
		/// which plays it from the start.
		/// </summary>
		protected void SetAnimation(int layer, TankAnimID id, bool restart)
		{
			if (mAnimation == null || (mLayers[layer] == id && !restart))
			{
				return;
			}

			if (mLayers[layer] != TankAnimID.NONE)
			{
				mAnimation.Stop(mLayers[layer].ToString());
			}

			mLayers[layer] = id;

			if (id != TankAnimID.NONE)
			{
				mAnimation.Play(id.ToString());
			}
		}
	}
}
