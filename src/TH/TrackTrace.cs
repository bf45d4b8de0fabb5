using System.Collections.Generic;
using UnityEngine;

namespace TH
{
	/// <summary>
	/// The marks one track leaves: while enabled and the tank moves, a mark is laid at the track
	/// node each time it has gone a trace width from the last one. Each mark fades from 1 to 0 at
	/// the fade speed per second and is then dropped.
	/// </summary>
	public class TrackTrace
	{
		protected Tank mTank = null;
		protected GameObject mTrackGameObject = null;
		protected float mWidth = 0.0f;
		protected float mFadeSpeed = 0.0f;
		protected bool mEnabled = false;
		protected List<Vector3> mMarks = new List<Vector3>();
		protected List<float> mAlphas = new List<float>();

		public void Setup(Tank tank, GameObject trackGameObject, float width, float fadeSpeed)
		{
			mTank = tank;
			mTrackGameObject = trackGameObject;
			mWidth = width;
			mFadeSpeed = fadeSpeed;
		}

		public void TrackUpdated()
		{
			if (!mEnabled || Mathf.Approximately(mTank.GetSpeed(), 0.0f))
			{
				return;
			}

			Vector3 position = mTrackGameObject.transform.position;

			if (mMarks.Count == 0 || Vector3.Distance(mMarks[mMarks.Count - 1], position) >= mWidth)
			{
				mMarks.Add(position);
				mAlphas.Add(1.0f);
			}
		}

		public void Update(float deltaTime)
		{
			for (int i = mMarks.Count - 1; i >= 0; i--)
			{
				mAlphas[i] -= mFadeSpeed * deltaTime;

				if (mAlphas[i] <= 0.0f)
				{
					mMarks.RemoveAt(i);
					mAlphas.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// A reset clears the marks left so far.
		/// </summary>
		public void SetEnabled(bool enabled, bool reset)
		{
			mEnabled = enabled;

			if (reset)
			{
				mMarks.Clear();
				mAlphas.Clear();
			}
		}
	}
}
