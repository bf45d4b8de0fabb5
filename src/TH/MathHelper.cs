using UnityEngine;

namespace TH
{
	public static class MathHelper
	{
		/// <summary>
		/// Moves current toward target by at most maxDelta degrees along the shorter arc, and
		/// returns target itself once it is within reach. The result is not wrapped, so a step
		/// from 2 toward 350 by 5 gives -3; callers bring it back into [0, 360].
		/// </summary>
		public static float MoveTowardsAngle(float current, float target, float maxDelta)
		{
			float delta = Mathf.DeltaAngle(current, target);

			if (Mathf.Abs(delta) <= maxDelta)
			{
				return target;
			}

			return delta > 0.0f ? current + maxDelta : current - maxDelta;
		}
	}
}
