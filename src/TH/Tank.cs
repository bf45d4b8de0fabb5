/*
 * Holds one simulated tank: its driver, static data, collision data, the stats derived from them,
 * and the pose and motion flags other code sets. The constructor computes the stats once by
 * multiplying each base value by a factor from the tanker's modifier. GetWorldAABB and Intersects
 * place the hull's local box in the world by position plus derived orientation, and neither
 * changes any state.
 */
using UnityEngine;

namespace TH
{
	/// <summary>
	/// The simulated tank: its tanker, data, stats and the state its visual follows.
	/// </summary>
	public class Tank
	{
		protected Tanker mTanker;
		protected TankData mData;
		protected TankStats mStats;
		protected TankCollisionData mCollisionData;

		protected Vector3 mPosition = Vector3.zero;
		protected Quaternion mDerivedOrientation = Quaternion.identity;
		/// <summary>
		/// The motion, visibility, destruction and immunity fields below change only through their
		/// setters; nothing in Tank updates them on its own.
		/// </summary>
		protected float mSpeed = 0.0f;
		protected bool mMovingForward = false;
		protected bool mMovingBack = false;
		protected bool mTurningLeft = false;
		protected bool mTurningRight = false;
		protected bool mVisible = true;
		protected bool mDestroyed = false;
		protected bool mImmunedToDamage = false;

		/// <summary>
		/// The stats are the data's base values times the tanker's modifier. Health starts full.
		/// </summary>
		public Tank(Tanker tanker, TankData data, TankCollisionData collisionData)
		{
			mTanker = tanker;
			mData = data;
			mCollisionData = collisionData;

			// The modifier is read only here, so changing it afterwards does not change an
			// existing tank's stats.
			TankStatsModifier m = tanker.GetTankStatsModifier();
			mStats = new TankStats();
			mStats.mMaxForwardSpeed = data.mMaxForwardSpeed * m.mMaxSpeed;
			mStats.mMaxBackSpeed = data.mMaxBackSpeed * m.mMaxSpeed;
			mStats.mTurnSpeed = data.mTurnSpeed * m.mTurnSpeed;
			mStats.mEngineForwardPower = data.mEngineForwardPower * m.mEnginePower;
			mStats.mEngineBackPower = data.mEngineBackPower * m.mEnginePower;
			mStats.mTurnAccel = data.mTurnAccel * m.mTurnAccel;
			mStats.mTurretYawSpeed = data.mTurretYawSpeed * m.mTurretYawSpeed;
			// Both spread bounds share one factor, so the ratio of min to max spread is kept.
			mStats.mMaxShellSpread = data.mMaxShellSpread * m.mShellSpread;
			mStats.mMinShellSpread = data.mMinShellSpread * m.mShellSpread;
			mStats.mShellSpreadDecreaseSpeed = data.mShellSpreadDecreaseSpeed * m.mShellSpreadDecreaseSpeed;
			mStats.mMaxMoveShellSpread = data.mMaxMoveShellSpread * m.mShellSpreadPenalty;
			mStats.mMaxTurnShellSpread = data.mMaxTurnShellSpread * m.mShellSpreadPenalty;
			mStats.mMaxTurretYawShellSpread = data.mMaxTurretYawShellSpread * m.mShellSpreadPenalty;
			mStats.mViewRange = data.mViewRange * m.mViewRange;
			// Stored as the square of the modified range, for example a range of 400 gives 160000.
			mStats.mViewSquaredRange = mStats.mViewRange * mStats.mViewRange;
			// The product is cast to uint, which drops the fraction: 1001 times 0.5 gives 500.5,
			// stored as 500.
			mStats.mMaxHealth = (uint)(data.mMaxHealth * m.mMaxHealth);
			mStats.mHealth = mStats.mMaxHealth;
			mStats.mHullFrontArmor = data.mHullFrontArmor * m.mArmor;
			mStats.mHullSidesArmor = data.mHullSidesArmor * m.mArmor;
			mStats.mHullRearArmor = data.mHullRearArmor * m.mArmor;
			mStats.mTurretFrontArmor = data.mTurretFrontArmor * m.mArmor;
			mStats.mTurretSidesArmor = data.mTurretSidesArmor * m.mArmor;
			mStats.mTurretRearArmor = data.mTurretRearArmor * m.mArmor;
			mStats.mCriticalChance = data.mCriticalChance * m.mCriticalChance;
			mStats.mReloadTime = data.mReloadTime * m.mReloadTime;
			mStats.mExperienceBonus = data.mExperienceBonus * m.mExperienceBonus;
			mStats.mSilverBonus = data.mSilverBonus * m.mSilverBonus;
		}

		public Tanker GetTanker()
		{
			return mTanker;
		}

		public TankData GetData()
		{
			return mData;
		}

		public TankStats GetStats()
		{
			return mStats;
		}

		public TankCollisionData GetCollisionData()
		{
			return mCollisionData;
		}

		public Vector3 GetPosition()
		{
			return mPosition;
		}

		public void SetPosition(Vector3 position)
		{
			mPosition = position;
		}

		public Quaternion GetDerivedOrientation()
		{
			return mDerivedOrientation;
		}

		public void SetDerivedOrientation(Quaternion orientation)
		{
			mDerivedOrientation = orientation;
		}

		/// <summary>
		/// Signed: negative while moving back.
		/// </summary>
		public float GetSpeed()
		{
			return mSpeed;
		}

		public void SetSpeed(float speed)
		{
			mSpeed = speed;
		}

		public bool IsMovingForward()
		{
			return mMovingForward;
		}

		public void SetMovingForward(bool moving)
		{
			mMovingForward = moving;
		}

		public bool IsMovingBack()
		{
			return mMovingBack;
		}

		public void SetMovingBack(bool moving)
		{
			mMovingBack = moving;
		}

		public bool IsTurningLeft()
		{
			return mTurningLeft;
		}

		public void SetTurningLeft(bool turning)
		{
			mTurningLeft = turning;
		}

		public bool IsTurningRight()
		{
			return mTurningRight;
		}

		public void SetTurningRight(bool turning)
		{
			mTurningRight = turning;
		}

		public bool IsVisible()
		{
			return mVisible;
		}

		public void SetVisible(bool visible)
		{
			mVisible = visible;
		}

		public bool IsDestroyed()
		{
			return mDestroyed;
		}

		public bool IsAlive()
		{
			return !mDestroyed;
		}

		public void SetDestroyed(bool destroyed)
		{
			mDestroyed = destroyed;
		}

		public bool IsImmunedToDamage()
		{
			return mImmunedToDamage;
		}

		public void SetImmunedToDamage(bool immuned)
		{
			mImmunedToDamage = immuned;
		}

		/// <summary>
		/// The axis-aligned box around the hull's box turned and placed with the tank.
		/// </summary>
		public Bounds GetWorldAABB()
		{
			// Bounds is a struct, so this is a copy and the stored box is left unchanged.
			Bounds box = mCollisionData.mBox;
			Vector3 e = box.extents;
			// Starting from a zero-size box at the turned center keeps the origin out of the
			// result; a default Bounds would be encapsulated from the world origin.
			Bounds aabb = new Bounds(mPosition + mDerivedOrientation * box.center, Vector3.zero);

			for (int i = 0; i < 8; ++i)
			{
				// Bits 0, 1 and 2 of i pick the sign on x, y and z: i = 5, binary 101, gives (+x,
				// -y, +z), and the eight values give all eight corners.
				Vector3 corner = new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
				// The corner is offset from the box center before rotating, since the box center
				// sits off the tank's origin and both turn together about the tank's position.
				aabb.Encapsulate(mPosition + mDerivedOrientation * (box.center + corner));
			}

			return aabb;
		}

		/// <summary>
		/// Tests the hull's box, turned and placed with the tank, against the obstacle's triangles.
		/// </summary>
		public bool Intersects(Obstacle obstacle)
		{
			// The obstacle's mesh is already in world space, as Obstacle builds it, so the box
			// goes in local form along with the tank's pose.
			return obstacle.GetCollisionMesh().Intersects(mCollisionData.mBox, mPosition, mDerivedOrientation);
		}
	}
}
