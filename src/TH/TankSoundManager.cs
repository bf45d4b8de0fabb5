using UnityEngine;

namespace TH
{
	/// <summary>
	/// One AudioSource per TankSoundID on the tank's model, its clip the asset
	/// Resources/Sound/Tank/&lt;TankSoundID&gt;. Playing a sound that already plays changes nothing.
	/// </summary>
	public class TankSoundManager
	{
		protected AudioSource[] mSources = new AudioSource[0];

		/// <summary>
		/// Expects the tank's model loaded and named.
		/// </summary>
		public void Setup(Tank tank)
		{
			GameObject model = Utility.FindTankGameObject(tank);
			mSources = new AudioSource[(int)TankSoundID.COUNT];

			for (int i = 0; i < mSources.Length; i++)
			{
				mSources[i] = model.AddComponent<AudioSource>();
				mSources[i].clip = Resources.Load("Sound/Tank/" + (TankSoundID)i) as AudioClip;
			}
		}

		public void Destroy()
		{
			StopAllSounds();
			mSources = new AudioSource[0];
		}

		public void StopAllSounds()
		{
			foreach (AudioSource source in mSources)
			{
				source.Stop();
			}
		}

		public void PlaySound(TankSoundID id)
		{
			if ((int)id < mSources.Length && !mSources[(int)id].isPlaying)
			{
				mSources[(int)id].Play();
			}
		}

		public void StopSound(TankSoundID id)
		{
			if ((int)id < mSources.Length)
			{
				mSources[(int)id].Stop();
			}
		}
	}
}
