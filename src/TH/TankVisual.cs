/*
 * Mirrors a logical Tank on screen. Each frame it eases the hull's yaw, pitch, roll and position
 * toward the tank's values and turns the turret and gun toward clamped goals. It then derives the
 * world-space turret and gun poses and pushes the result into a TankEntity. Dirty flags chain the
 * steps: hull orientation or position changes dirty the turret-derived data, and that in turn
 * dirties the gun-derived data, so one upstream change is carried through the whole chain in the
 * same Update. Movement, visibility, death and respawn events drive animations, sounds and
 * particle effects. PrepareEntity and LoadEntity must run before the child transforms and effects
 * exist.
 */
using UnityEngine;
using System.Collections.Generic;

namespace TH
{
	public class TankVisual
	{

		/// <summary>
		/// These rates are multiplied by deltaTime and used as the LerpAngle fraction in
		/// UpdateDerivedOrientation. At 5 and 60 fps each frame closes about 8% of the remaining
		/// pitch or roll gap.
		/// </summary>
		public static float SmoothingPitchSpeed				= 5.0f;
		public static float SmoothingRollSpeed				= 5.0f;
		/// <summary>
		/// Measured in degrees with Quaternion.Angle; once the smoothed hull orientation is this
		/// close to the tank's, smoothing stops.
		/// </summary>
		public static float SmoothingOrientationTolerance	= 0.001f;
		/// <summary>
		/// When speed falls to this value or below, SpeedNeedUpdate keeps the previous mRealSpeed.
		/// The visual can then still catch up to a tank that is slowing or has stopped.
		/// </summary>
		public static float SmoothingPositionMinSpeed		= 1.5f;
		public static float SmoothingPositionTolerance		= 0.001f;
		/// <summary>
		/// UpdatePosition compares this with Vector3.Distance, so a gap of 9 world units or more
		/// makes the visual snap instead of glide.
		/// </summary>
		public static float SnapPositionTolerance			= 3.0f * 3.0f;

		/// <summary>
		/// Duration in seconds; UpdateDamageEffect clears mPlayingDamageEffect once the accumulated
		/// time exceeds it.
		/// </summary>
		public static float DamageEffectTime				= 0.15f;

		public static Color NormalColor						= new Color(150.0f / 255, 150.0f / 255, 150.0f / 255);
		public static Color AttackedColor					= Color.white;
		public static Color DeathColor						= new Color(51.0f / 255, 51.0f / 255, 51.0f / 255);

		protected Tank mTank = null;
		protected TankData mTankData = null;
		protected TankStats mTankStats = null;
		protected TankVisualData mTankVisualData = null;

		/// <summary>
		/// Smoothed hull orientation rebuilt from mPitch, mYaw and mRoll. It can lag the tank's own
		/// orientation until mDerivedOrientationDirty clears.
		/// </summary>
		protected Quaternion mDerivedOrientation = Quaternion.identity;
		protected float mYaw = 0.0f;
		protected float mPitch = 0.0f;
		protected float mRoll = 0.0f;
		protected float mSpeed = 0.0f;
		/// <summary>
		/// mRealSpeed is the rate UpdatePosition moves at; mSpeed is only the last absolute tank
		/// speed, used to detect acceleration.
		/// </summary>
		protected float mRealSpeed = 0.0f;
		protected bool mDerivedOrientationDirty = true;
		protected Vector3 mPosition = Vector3.zero;
		protected bool mPositionDirty = true;

		/// <summary>
		/// Turret yaw and its goal are kept in degrees within [0, 360]; SetTurretYaw writes the
		/// goal and UpdateTurretYaw steps toward it.
		/// </summary>
		protected Quaternion mTurretOrientation = Quaternion.identity;
		protected Quaternion mTurretDerivedOrientation = Quaternion.identity;
		protected Vector3 mTurretDerivedPosition = Vector3.zero;
		protected float mTurretYaw = 0.0f;
		protected float mTurretYawGoal = 0.0f;
		protected bool mTurretYawDirty = false;
		/// <summary>
		/// Set whenever hull orientation, hull position or turret yaw moves. UpdateTurretDerived
		/// consumes it and then sets mGunDerivedDirty.
		/// </summary>
		protected bool mTurretDerivedDirty = true;

		protected Quaternion mGunOrientation = Quaternion.identity;
		protected Quaternion mGunDerivedOrientation = Quaternion.identity;
		protected Vector3 mGunDerivedForward = Vector3.forward;
		protected Vector3 mGunDerivedPosition = Vector3.zero;
		protected float mGunPitch = 0.0f;
		protected float mGunPitchGoal = 0.0f;
		protected bool mGunPitchDirty = false;
		protected bool mGunDerivedDirty = true;

		protected TankEntity mEntity = null;
		/// <summary>
		/// The turret sits under both adjusters, so LateUpdateEntity's rotation of them also
		/// carries the turret and gun.
		/// </summary>
		protected GameObject mHullAdjusterGameObject0 = null;
		protected GameObject mHullAdjusterGameObject1 = null;
		protected GameObject mTurretGameObject = null;
		protected GameObject mGunGameObject = null;

		protected TankAnimationManager mAnimationMgr = null;
		protected TankSoundManager mSoundMgr = null;

		/// <summary>
		/// Two track traces, one per track. Only exhausts found on the model are added. At most one
		/// destroyed effect is ever created.
		/// </summary>
		protected List<TrackTrace> mTrackTraces = new List<TrackTrace>();
		protected List<TankExhaust> mExhausts = new List<TankExhaust>();
		protected List<GameObject> mDestroyedEffects = new List<GameObject>();

		protected bool mPlayingDamageEffect = false;
		protected float mDamageEffectDelta = 0.0f;
		protected GameObject mRespawnProtectionEffect = null;

		protected OcclusionOutlineObject mOcclusionOutline = null;
		protected HighlightableObject mHighlightable = null;

		/// <summary>
		/// Caches the tank's data and stats and picks visual data by tank kind. No GameObject
		/// exists until LoadEntity.
		/// </summary>
		public TankVisual(Tank t)
		{
			mTank = t;
			mTankData = mTank.GetData();
			mTankStats = mTank.GetStats();
			mTankVisualData = TankDataManager.Instance.GetTankVisualData(mTankData.mKind);

			mEntity = new TankEntity();
			mAnimationMgr = new TankAnimationManager();
			mSoundMgr = new TankSoundManager();
		}

		/// <summary>
		/// Exterior and badge come from a player's battle info. Bots, and players whose value is 0,
		/// fall back to the defaults in the visual data.
		/// </summary>
		public void PrepareEntity()
		{
			mEntity.SetTankKind(mTankData.mKind);

			uint exterior = 0;

			if (mTank.GetTanker().GetTankerType() == TankerType.TT_PLAYER)
			{
				exterior = (mTank.GetTanker() as Player).GetBattleInfo().mExterior;
			}

			if (exterior == 0)
			{
				exterior = mTankVisualData.mDefaultExterior;
			}

			mEntity.SetExteriorKind(exterior);

			uint badge = 0;

			if (mTank.GetTanker().GetTankerType() == TankerType.TT_PLAYER)
			{
				badge = (mTank.GetTanker() as Player).GetBattleInfo().mBadge;
			}

			if (badge == 0)
			{
				badge = mTankVisualData.mDefaultBadge;
			}

			mEntity.SetBadgeKind(badge);

			mEntity.Prepare();
		}

		/// <summary>
		/// Places the loaded model at the current smoothed pose. Each Find(...).gameObject path
		/// must exist on the model, because .gameObject on a null Transform throws.
		/// </summary>
		public void LoadEntity()
		{
			mEntity.Load();
			mEntity.SetPosition(mPosition);
			mEntity.SetOrientation(mDerivedOrientation);

			GameObject gameObject = mEntity.GetGameObject();

			if (mTank.GetTanker().GetTankerType() == TankerType.TT_PLAYER)
			{
				gameObject.name = "Player_" + (mTank.GetTanker() as Player).GetGUID().ToString();
			}
			else if (mTank.GetTanker().GetTankerType() == TankerType.TT_BOT)
			{
				gameObject.name = "Bot_" + mTank.GetTanker().GetID().ToString();
			}

			// Hull_1 sits inside Hull_0's animated child, and the turret and gun hang under
			// Hull_1. Rotating these adjusters therefore moves everything above the tracks.
			mHullAdjusterGameObject0 = gameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0").gameObject;
			mHullAdjusterGameObject1 = mHullAdjusterGameObject0.transform.Find("Dummy_Animation_Hull/Dummy_Control_Hull_1").gameObject;
			mTurretGameObject = gameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Turret").gameObject;
			mGunGameObject = mTurretGameObject.transform.Find("Dummy_Control_Gun").gameObject;

			GameObject trackGameObject0 = gameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Track_0").gameObject;
			TrackTrace trackTrace0 = new TrackTrace();
			trackTrace0.Setup(mTank, trackGameObject0, mTankVisualData.mTrackTraceWidth, mTankVisualData.mTrackTraceFadeSpeed);
			mTrackTraces.Add(trackTrace0);
			
			GameObject trackGameObject1 = gameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Track_1").gameObject;
			TrackTrace trackTrace1 = new TrackTrace();
			trackTrace1.Setup(mTank, trackGameObject1, mTankVisualData.mTrackTraceWidth, mTankVisualData.mTrackTraceFadeSpeed);
			mTrackTraces.Add(trackTrace1);

			// Exhaust dummies are optional and indexed from 0 to MAX_TANK_EXHAUSTS - 1. Missing
			// indices are skipped, so the list can have gaps in numbering but no nulls.
			for (int i = 0; i < Defines.MAX_TANK_EXHAUSTS; i++)
			{
				Transform exhaustTransform = gameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Exhaust_" + i);
				
				if (exhaustTransform != null)
				{
					TankExhaust exhaust = new TankExhaust();
					exhaust.Setup(exhaustTransform.gameObject);
					mExhausts.Add(exhaust);
				}
			}

			// The outline and highlight setters null-check these, so calls made before LoadEntity
			// do nothing.
			mOcclusionOutline = gameObject.AddComponent<OcclusionOutlineObject>();

			mHighlightable = gameObject.AddComponent<HighlightableObject>();

			mAnimationMgr.Setup(mTank);
			mSoundMgr.Setup(mTank);

			mEntity.SetReceiveShadows(false);

			AssignSounds();
			SetVisible(mTank.IsVisible());

			// A tank loaded while already destroyed goes straight to the death colour and smoke.
			if (mTank.IsDestroyed())
			{
				SetDeath();
			}
		}

		/// <summary>
		/// The sound manager is released before the entity.
		/// </summary>
		public void Destroy()
		{
			if (mSoundMgr != null)
			{
				mSoundMgr.Destroy();
			}

			mEntity.Destroy();
		}

		public float GetAngle()
		{
			return mYaw;
		}

		public Quaternion GetDerivedOrientation()
		{
			return mDerivedOrientation;
		}

		public Vector3 GetPosition()
		{
			return mPosition;
		}

		public float GetTurretYaw()
		{
			return mTurretYaw;
		}

		public Quaternion GetTurretDerivedOrientation()
		{
			return mTurretDerivedOrientation;
		}

		public Vector3 GetTurretDerivedPosition()
		{
			return mTurretDerivedPosition;
		}

		public float GetGunPitch()
		{
			return mGunPitch;
		}

		public Vector3 GetGunDerivedForward()
		{
			return mGunDerivedForward;
		}

		public Vector3 GetGunDerivedPosition()
		{
			return mGunDerivedPosition;
		}

		/// <summary>
		/// Prefers the live muzzle transform, which includes any gun animation. It falls back to
		/// the gun position from UpdateGunDerived when the model or the muzzle dummy is absent.
		/// </summary>
		public Vector3 GetMuzzlePosition()
		{
			Vector3 pos = GetGunDerivedPosition();

			if (mEntity.GetGameObject() != null)
			{
				Transform muzzle = mEntity.GetGameObject().transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Turret/Dummy_Control_Gun/Dummy_Animation_Gun/Dummy_Control_Muzzle");
				
				if (muzzle != null)
				{
					return muzzle.position;
				}
			}

			return pos;
		}

		public TankEntity GetTankEntity()
		{
			return mEntity;
		}

		public void DerivedOrientationNeedUpdate()
		{
			mDerivedOrientationDirty = true;
		}

		/// <summary>
		/// Example: mSpeed 10, new speed 4 gives mRealSpeed 4 because 4 &gt; 1.5. A new speed of 1
		/// or 0 leaves mRealSpeed at 4, so the visual keeps catching up. Rising from 1 to 2 sets
		/// mRealSpeed 2.
		/// </summary>
		public void SpeedNeedUpdate()
		{
			float speed = Mathf.Abs(mTank.GetSpeed());

			if (mSpeed < speed)
			{
				mRealSpeed = speed;
			}
			else if (speed > SmoothingPositionMinSpeed)
			{
				mRealSpeed = speed;
			}

			mSpeed = speed;
		}

		public void PositionNeedUpdate()
		{
			mPositionDirty = true;
		}

		/// <summary>
		/// Copies the tank's pose exactly and clears the hull dirty flags. Marking the
		/// turret-derived data dirty makes turret and gun positions follow on the next Update.
		/// </summary>
		public void SyncImmediately()
		{
			Quaternion orientation = mTank.GetDerivedOrientation();
			Vector3 eulerAng = orientation.eulerAngles;

			mYaw = eulerAng.y;
			mPitch = eulerAng.x;
			mRoll = eulerAng.z;
			mDerivedOrientation = orientation;
			mDerivedOrientationDirty = false;

			mSpeed = Mathf.Abs(mTank.GetSpeed());
			mRealSpeed = mSpeed;
			mPosition = mTank.GetPosition();
			mPositionDirty = false;
			mTurretDerivedDirty = true;

			mEntity.SetPosition(mPosition);
			mEntity.SetOrientation(mDerivedOrientation);
		}

		/// <summary>
		/// The yaw is mapped to the signed range, clamped, then mapped back to [0, 360). Example:
		/// 350 becomes -10, stays -10 within limits of -30 to 30, and is stored as 350. With a 60
		/// maximum, 90 becomes 60. Resending the same goal changes nothing. Passing immediately
		/// jumps the current yaw to the goal.
		/// </summary>
		public void SetTurretYaw(float yaw, bool immediately)
		{
			float goal = yaw;

			if (goal > 180)
			{
				goal = yaw - 360;
			}

			goal = Mathf.Clamp(goal, mTankData.mMinTurretYaw, mTankData.mMaxTurretYaw);

			if (goal < 0)
			{
				goal += 360;
			}

			if (!Mathf.Approximately(mTurretYawGoal, goal))
			{
				mTurretYawGoal = goal;
				mTurretYawDirty = true;
			}

			if (immediately && !Mathf.Approximately(mTurretYaw, mTurretYawGoal))
			{
				mTurretYaw = mTurretYawGoal;
				mTurretYawDirty = true;
			}
		}

		/// <summary>
		/// Same mapping as SetTurretYaw, using the gun pitch limits. Example: 355 becomes -5; with
		/// limits of -10 to 20 it stays -5 and is stored as 355.
		/// </summary>
		public void SetGunPitch(float pitch, bool immediately)
		{
			float goal = pitch;

			if (goal > 180)
			{
				goal = pitch - 360;
			}

			goal = Mathf.Clamp(goal, mTankData.mMinGunPitch, mTankData.mMaxGunPitch);

			if (goal < 0)
			{
				goal += 360;
			}

			if (!Mathf.Approximately(mGunPitchGoal, goal))
			{
				mGunPitchGoal = goal;
				mGunPitchDirty = true;
			}

			if (immediately && !Mathf.Approximately(mGunPitch, mGunPitchGoal))
			{
				mGunPitch = mGunPitchGoal;
				mGunPitchDirty = true;
			}
		}

		/// <summary>
		/// Track animation and sounds are re-derived from the tank's current movement flags, as in
		/// SetMovingBack, SetTurningLeft, SetTurningRight and SetStopped.
		/// </summary>
		public void SetMovingForward(bool v)
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		/// <summary>
		/// Starting or stopping a move plays a base animation with the flag true and forces the
		/// matching track animation. Start and stop differ only in the IDs.
		/// </summary>
		public void StartMoveForward()
		{
			mAnimationMgr.SetBaseAnimation(TankAnimID.START_MOVE_FORWARD, true);
			AssignTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD);
			AssignSounds();
		}

		public void StopMoveForward()
		{
			mAnimationMgr.SetBaseAnimation(TankAnimID.STOP_MOVE_FORWARD, true);
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void SetMovingBack(bool v)
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void StartMoveBack()
		{
			mAnimationMgr.SetBaseAnimation(TankAnimID.START_MOVE_BACK, true);
			AssignTrackAnimation(TankAnimID.WHEELS_TURN_BACK);
			AssignSounds();
		}

		public void StopMoveBack()
		{
			mAnimationMgr.SetBaseAnimation(TankAnimID.STOP_MOVE_BACK, true);
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void SetTurningLeft(bool v)
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		/// <summary>
		/// Turning in either direction uses the forward track animation and plays no base
		/// animation.
		/// </summary>
		public void StartTurningLeft()
		{
			AssignTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD);
			AssignSounds();
		}

		public void StopTurningLeft()
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void SetTurningRight(bool v)
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void StartTurningRight()
		{
			AssignTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD);
			AssignSounds();
		}

		public void StopTurningRight()
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		public void SetStopped()
		{
			AssignTrackAnimation(TankAnimID.NONE);
			AssignSounds();
		}

		/// <summary>
		/// Hiding, or showing a dead tank, stops all animations and sounds. Each effect is shown
		/// only when the tank is visible and in the matching state: exhausts while alive, smoke
		/// while dead, and the shield while immune.
		/// </summary>
		public void SetVisible(bool visible)
		{
			mEntity.SetVisible(visible);

			if (visible && mTank.IsAlive())
			{
				AssignTrackAnimation(TankAnimID.NONE);
				AssignSounds();
			}
			else
			{
				mAnimationMgr.SetBaseAnimation(TankAnimID.NONE, false);
				mAnimationMgr.SetTrackAnimation(TankAnimID.NONE, false);
				mSoundMgr.StopAllSounds();
			}

			// Track traces are passed the reset flag only when they are being shown.
			SetTrackTraceEnabled(visible, visible);

			SetExhaustsEnabled(visible && mTank.IsAlive());

			SetDestroyedEffectEnabled(visible && !mTank.IsAlive());

			SetRespawnProtectionEffectEnabled(visible && mTank.IsImmunedToDamage());
		}

		public void Fire()
		{
			mAnimationMgr.SetGunAnimation(TankAnimID.FIRE, true);
		}

		/// <summary>
		/// A hit while the damage effect is running does not restart its timer, so rapid hits do
		/// not stretch it past DamageEffectTime.
		/// </summary>
		public void Attacked()
		{
			mAnimationMgr.SetBaseAnimation(TankAnimID.ATTACKED, true);

			if (!mPlayingDamageEffect)
			{
				mPlayingDamageEffect = true;
				mDamageEffectDelta = 0.0f;
			}
		}

		/// <summary>
		/// Smoke is shown only if the tank is visible. Track traces and the respawn shield are left
		/// as they are.
		/// </summary>
		public void SetDeath()
		{
			mEntity.SetColor(DeathColor);
			mAnimationMgr.SetBaseAnimation(TankAnimID.NONE, false);
			mAnimationMgr.SetTrackAnimation(TankAnimID.NONE, false);
			mSoundMgr.StopAllSounds();

			SetExhaustsEnabled(false);

			SetDestroyedEffectEnabled(mTank.IsVisible());
		}

		/// <summary>
		/// The shield is shown whenever the tank is visible, without checking IsImmunedToDamage.
		/// RemoveRespawnProtection hides it later.
		/// </summary>
		public void Respawn()
		{
			mEntity.SetColor(NormalColor);

			if (mTank.IsVisible())
			{
				AssignSounds();
			}

			SetTrackTraceEnabled(mTank.IsVisible(), mTank.IsVisible());

			SetExhaustsEnabled(mTank.IsVisible());

			SetDestroyedEffectEnabled(false);

			SetRespawnProtectionEffectEnabled(mTank.IsVisible());
		}

		public void RemoveRespawnProtection()
		{
			SetRespawnProtectionEffectEnabled(false);
		}

		public void SetOcclusionOutlineEnabled(bool enabled)
		{
			if (mOcclusionOutline != null)
			{
				mOcclusionOutline.enabled = enabled;
			}
		}

		public void SetHighlightingColor(Color color)
		{
			if (mHighlightable != null)
			{
				mHighlightable.ConstantParams(color);
			}
		}

		public void SetHighlightingEnabled(bool enabled)
		{
			if (mHighlightable != null)
			{
				if (enabled)
				{
					mHighlightable.ConstantOnImmediate();
				}
				else
				{
					mHighlightable.ConstantOffImmediate();
				}
			}
		}

		/// <summary>
		/// The order matters. Hull orientation and position dirty the turret-derived data, which
		/// must be computed before the gun's, because gun-derived values read turret-derived ones.
		/// Local turret and gun rotations are rebuilt only while their angles move.
		/// </summary>
		public void Update(float deltaTime)
		{
			UpdateDerivedOrientation(deltaTime);
			UpdatePosition(deltaTime);

			if (UpdateTurretYaw(deltaTime))
			{
				UpdateTurretOrientation();
			}

			UpdateTurretDerived();

			if (UpdateGunPitch(deltaTime))
			{
				UpdateGunOrientation();
			}

			UpdateGunDerived();
			UpdateEntity();
			UpdateTrackTrace(deltaTime);
			UpdateDamageEffect(deltaTime);
		}

		/// <summary>
		/// Turret, gun and hull-adjuster local rotations are written here, after Update has settled
		/// the angles for the frame.
		/// </summary>
		public void LateUpdate(float deltaTime)
		{
			LateUpdateEntity(deltaTime);
		}

		/// <summary>
		/// Yaw moves at a constant turn speed, while pitch and roll close a fraction of the gap
		/// each frame. The target is re-read every frame, so a moving tank keeps this dirty.
		/// </summary>
		protected void UpdateDerivedOrientation(float deltaTime)
		{
			if (mDerivedOrientationDirty)
			{
				Quaternion orientation = mTank.GetDerivedOrientation();
				Vector3 eulerAng = orientation.eulerAngles;

				mYaw = Mathf.MoveTowardsAngle(mYaw, eulerAng.y, mTankStats.mTurnSpeed * deltaTime);
				mPitch = Mathf.LerpAngle(mPitch, eulerAng.x, SmoothingPitchSpeed * deltaTime);
				mRoll = Mathf.LerpAngle(mRoll, eulerAng.z, SmoothingRollSpeed * deltaTime);
				mDerivedOrientation = Quaternion.Euler(mPitch, mYaw, mRoll);
				mTurretDerivedDirty = true;

				if (Quaternion.Angle(mDerivedOrientation, orientation) < SmoothingOrientationTolerance)
				{
					mDerivedOrientationDirty = false;
				}
			}
		}

		/// <summary>
		/// Example: a 2-unit gap with mRealSpeed 8 and deltaTime 0.02 moves 0.16 units this frame;
		/// a 12-unit gap snaps at once. Smoothing stops within 0.001 units.
		/// </summary>
		protected void UpdatePosition(float deltaTime)
		{
			if (mPositionDirty)
			{
				Vector3 dest = mTank.GetPosition();

				if (Vector3.Distance(mPosition, dest) < SnapPositionTolerance)
				{
					mPosition = Vector3.MoveTowards(mPosition, dest, mRealSpeed * deltaTime);
				}
				else
				{
					mPosition = dest;
				}

				mTurretDerivedDirty = true;

				if (Vector3.Distance(mPosition, dest) < SmoothingPositionTolerance)
				{
					mPositionDirty = false;
				}
			}
		}

		/// <summary>
		/// Returns whether yaw was dirty on entry, so the step that reaches the goal, and clears
		/// the flag, still rebuilds the turret orientation. The result is wrapped back into [0,
		/// 360].
		/// </summary>
		protected bool UpdateTurretYaw(float deltaTime)
		{
			bool updated = mTurretYawDirty;

			if (mTurretYawDirty)
			{
				float yaw = MathHelper.MoveTowardsAngle(mTurretYaw, mTurretYawGoal, mTankStats.mTurretYawSpeed * deltaTime);

				if (yaw < 0.0f)
				{
					yaw += 360.0f;
				}

				if (yaw > 360.0f)
				{
					yaw -= 360.0f;
				}

				mTurretYaw = yaw;
				mTurretDerivedDirty = true;

				if (Mathf.Approximately(mTurretYaw, mTurretYawGoal))
				{
					mTurretYawDirty = false;
				}
			}

			return updated;
		}

		protected void UpdateTurretOrientation()
		{
			mTurretOrientation = Quaternion.AngleAxis(mTurretYaw, Vector3.up);
		}

		/// <summary>
		/// The turret mount offset from collision data is hull-local; it is rotated by the smoothed
		/// hull orientation and added to the smoothed position.
		/// </summary>
		protected void UpdateTurretDerived()
		{
			if (mTurretDerivedDirty)
			{
				mTurretDerivedOrientation = mDerivedOrientation * mTurretOrientation;
				mTurretDerivedPosition = mDerivedOrientation * mTank.GetCollisionData().mTurretPosition;
				mTurretDerivedPosition += mPosition;

				mGunDerivedDirty = true;
				mTurretDerivedDirty = false;
			}
		}

		/// <summary>
		/// Unlike turret yaw, which reads mTankStats, the gun's rate comes from mTankData; the
		/// return value serves the same purpose as in UpdateTurretYaw.
		/// </summary>
		protected bool UpdateGunPitch(float deltaTime)
		{
			bool updated = mGunPitchDirty;

			if (mGunPitchDirty)
			{
				float pitch = MathHelper.MoveTowardsAngle(mGunPitch, mGunPitchGoal, mTankData.mGunPitchSpeed * deltaTime);

				if (pitch < 0.0f)
				{
					pitch += 360.0f;
				}

				if (pitch > 360.0f)
				{
					pitch -= 360.0f;
				}

				mGunPitch = pitch;
				mGunDerivedDirty = true;

				if (Mathf.Approximately(mGunPitch, mGunPitchGoal))
				{
					mGunPitchDirty = false;
				}
			}

			return updated;
		}

		protected void UpdateGunOrientation()
		{
			mGunOrientation = Quaternion.AngleAxis(mGunPitch, Vector3.right);
		}
		
		/// <summary>
		/// The gun offset is in turret-local space, so it is rotated by the turret's world
		/// orientation and added to the turret's world position.
		/// </summary>
		protected void UpdateGunDerived()
		{
			if (mGunDerivedDirty)
			{
				mGunDerivedOrientation = mTurretDerivedOrientation * mGunOrientation;
				mGunDerivedForward = mGunDerivedOrientation * Vector3.forward;
				mGunDerivedForward.Normalize();
				mGunDerivedPosition = mTurretDerivedOrientation * mTank.GetCollisionData().mGunPosition;
				mGunDerivedPosition += mTurretDerivedPosition;

				mGunDerivedDirty = false;
			}
		}

		protected void UpdateEntity()
		{
			mEntity.SetPosition(mPosition);
			mEntity.SetOrientation(mDerivedOrientation);
		}

		/// <summary>
		/// Every trace is told its track moved each frame, whether or not the tank is moving.
		/// </summary>
		protected void UpdateTrackTrace(float deltaTime)
		{
			foreach (var e in mTrackTraces)
			{
				e.TrackUpdated();
				e.Update(deltaTime);
			}
		}

		/// <summary>
		/// Ends on the first frame where accumulated time exceeds 0.15 s, around the tenth frame at
		/// 60 fps.
		/// </summary>
		protected void UpdateDamageEffect(float deltaTime)
		{
			if (mPlayingDamageEffect)
			{
				mDamageEffectDelta += deltaTime;

				if (mDamageEffectDelta > DamageEffectTime)
				{
					mPlayingDamageEffect = false;
				}
			}
		}

		/// <summary>
		/// While FIRE plays, adjuster 0 gets the turret yaw and adjuster 1 its inverse. The
		/// animated hull between them is thus rotated into the turret's heading, R·A·R⁻¹, so a hull
		/// rock follows the gun direction without adding extra yaw above it.
		/// </summary>
		protected void LateUpdateEntity(float deltaTime)
		{
			if (mEntity.GetGameObject() != null)
			{
				if (mAnimationMgr.IsAnimationPlaying(TankAnimID.FIRE))
				{
					mHullAdjusterGameObject0.transform.localRotation = mTurretOrientation;
					mHullAdjusterGameObject1.transform.localRotation = Quaternion.Inverse(mTurretOrientation);
				}
				else
				{
					mHullAdjusterGameObject0.transform.localRotation = Quaternion.identity;
					mHullAdjusterGameObject1.transform.localRotation = Quaternion.identity;
				}

				mGunGameObject.transform.localRotation = mGunOrientation;
				mTurretGameObject.transform.localRotation = mTurretOrientation;
			}
		}

		/// <summary>
		/// Priority: an explicit ID, then forward, back, left, right. At zero speed the animation
		/// is cleared. A tank coasting with no flags but non-zero speed keeps its current track
		/// animation.
		/// </summary>
		protected void AssignTrackAnimation(TankAnimID primary)
		{
			if (primary != TankAnimID.NONE)
			{
				mAnimationMgr.SetTrackAnimation(primary, false);
			}
			else if (mTank.IsMovingForward())
			{
				mAnimationMgr.SetTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD, false);
			}
			else if (mTank.IsMovingBack())
			{
				mAnimationMgr.SetTrackAnimation(TankAnimID.WHEELS_TURN_BACK, false);
			}
			else if (mTank.IsTurningLeft())
			{
				mAnimationMgr.SetTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD, false);
			}
			else if (mTank.IsTurningRight())
			{
				mAnimationMgr.SetTrackAnimation(TankAnimID.WHEELS_TURN_FORWARD, false);
			}
			else if (Mathf.Approximately(mTank.GetSpeed(), 0.0f))
			{
				mAnimationMgr.SetTrackAnimation(TankAnimID.NONE, false);
			}
		}

		/// <summary>
		/// With no movement flag the engine idles, but the wheel-roll sound keeps playing until
		/// speed reaches zero, so coasting still sounds rolling.
		/// </summary>
		protected void AssignSounds()
		{
			if (mTank.IsMovingForward() || mTank.IsMovingBack() || mTank.IsTurningLeft() || mTank.IsTurningRight())
			{
				mSoundMgr.StopSound(TankSoundID.ENGINE_IDLE);
				mSoundMgr.PlaySound(TankSoundID.ENGINE_RUN);
				mSoundMgr.PlaySound(TankSoundID.WHEELS_ROLL);
			}
			else
			{
				mSoundMgr.PlaySound(TankSoundID.ENGINE_IDLE);
				mSoundMgr.StopSound(TankSoundID.ENGINE_RUN);

				if (Mathf.Approximately(mTank.GetSpeed(), 0.0f))
				{
					mSoundMgr.StopSound(TankSoundID.WHEELS_ROLL);
				}
			}
		}

		protected void SetTrackTraceEnabled(bool enabled, bool reset)
		{
			foreach (var e in mTrackTraces)
			{
				e.SetEnabled(enabled, reset);
			}
		}

		protected void SetExhaustsEnabled(bool enabled)
		{
			foreach (var e in mExhausts)
			{
				e.SetEnabled(enabled);
			}
		}

		/// <summary>
		/// The smoke effect is created once, under the engine dummy, on the first enable after the
		/// model exists. Later calls only toggle particles. Before loading, nothing is created and
		/// the loop is empty.
		/// </summary>
		protected void SetDestroyedEffectEnabled(bool enabled)
		{
			if (enabled && mDestroyedEffects.Count <= 0)
			{
				GameObject entityGameObject = mEntity.GetGameObject();

				if (entityGameObject != null)
				{
					GameObject engineGamObject = entityGameObject.transform.Find("Dummy_Animation_Tank/Dummy_Control_Hull_0/Dummy_Animation_Hull/Dummy_Control_Hull_1/Dummy_Control_Engine").gameObject;
					GameObject effect = Object.Instantiate(Resources.Load("Effect/UBRES_EFFECT_TH_DESTROYED/Prefabs/UBRES_EFFECT_TH_DESTROYED")) as GameObject;
					effect.transform.parent = engineGamObject.transform;
					effect.transform.localPosition = Vector3.zero;
					effect.transform.localEulerAngles = Vector3.zero;

					mDestroyedEffects.Add(effect);
				}
			}

			foreach (var e in mDestroyedEffects)
			{
				Utility.SetParticleEnabled(e, enabled, true);
			}
		}

		/// <summary>
		/// Same create-once pattern as the destroyed effect, parented to the root. Both renderers
		/// and particles are toggled, so the shield's non-particle meshes also hide.
		/// </summary>
		protected void SetRespawnProtectionEffectEnabled(bool enabled)
		{
			if (enabled && mRespawnProtectionEffect == null)
			{
				GameObject entityGameObj = mEntity.GetGameObject();

				if (entityGameObj != null)
				{
					mRespawnProtectionEffect = Object.Instantiate(Resources.Load("Effect/UBRES_EFFECT_TH_INVINCIBLE/Prefabs/UBRES_EFFECT_TH_INVINCIBLE")) as GameObject;
					mRespawnProtectionEffect.transform.parent = entityGameObj.transform;
					mRespawnProtectionEffect.transform.localPosition = Vector3.zero;
					mRespawnProtectionEffect.transform.localScale = Vector3.one;
				}
			}

			if (mRespawnProtectionEffect != null)
			{
				Renderer[] renderers = mRespawnProtectionEffect.GetComponentsInChildren<Renderer>();

				foreach (var renderer in renderers)
				{
					renderer.enabled = enabled;
				}

				Utility.SetParticleEnabled(mRespawnProtectionEffect, enabled, true);
			}
		}
	}
}
