using UnityEngine;

namespace TH
{
	public class TankCollisionData
	{
		/// <summary>
		/// Turret pivot, local to the hull.
		/// </summary>
		public Vector3 mTurretPosition;
		/// <summary>
		/// Gun pivot, local to the turret.
		/// </summary>
		public Vector3 mGunPosition;
		/// <summary>
		/// The hull's box, local to the tank.
		/// </summary>
		public Bounds mBox;
	}
}
