/*
 * Holds 17 float modifiers that are either read from a stream, four bytes each for 68 bytes in
 * declared order, or all set to 1.0 by Reset. The constructor assigns nothing, so a new instance
 * holds zeros until one of the two is called. PlayerBattleInfo reads one as the last part of its
 * record.
 */
using System.IO;

namespace TH
{
    public class TankStatsModifier
    {
		public float mMaxSpeed;
		public float mTurnSpeed;
		public float mEnginePower;
		public float mTurnAccel;
		public float mTurretYawSpeed;
		public float mShellSpread;
		public float mShellSpreadDecreaseSpeed;
		public float mShellSpreadPenalty;
		public float mViewRange;
		public float mMaxHealth;
		public float mArmor;
		public float mCriticalChance;
		public float mReloadTime;
		public float mExperienceBonus;
		public float mSilverBonus;
		public float mAmmoPenetration;
		public float mAmmoDamage;

        public TankStatsModifier()
        {
        }
		
        /// <summary>
        /// The read order matches the field declarations; adding a read here without a matching
        /// value at the same position in the stream shifts every later value.
        /// </summary>
        public void Read(BinaryReader br)
        {
            mMaxSpeed = br.ReadSingle();
            mTurnSpeed = br.ReadSingle();
            mEnginePower = br.ReadSingle();
            mTurnAccel = br.ReadSingle();
            mTurretYawSpeed = br.ReadSingle();
            mShellSpread = br.ReadSingle();
            mShellSpreadDecreaseSpeed = br.ReadSingle();
            mShellSpreadPenalty = br.ReadSingle();
            mViewRange = br.ReadSingle();
            mMaxHealth = br.ReadSingle();
            mArmor = br.ReadSingle();
            mCriticalChance = br.ReadSingle();
            mReloadTime = br.ReadSingle();
            mExperienceBonus = br.ReadSingle();
            mSilverBonus = br.ReadSingle();
            mAmmoPenetration = br.ReadSingle();
            mAmmoDamage = br.ReadSingle();
        }
		
		/// <summary>
		/// Assigns the same 17 fields that Read fills, each to 1.0f, and overwrites any values read
		/// earlier; a field added to one method but not the other would keep a stale or zero value.
		/// </summary>
		public void Reset()
		{
			mMaxSpeed = 1.0f;
			mTurnSpeed = 1.0f;
			mEnginePower = 1.0f;
			mTurnAccel = 1.0f;
			mTurretYawSpeed = 1.0f;
			mShellSpread = 1.0f;
			mShellSpreadDecreaseSpeed = 1.0f;
			mShellSpreadPenalty = 1.0f;
			mViewRange = 1.0f;
			mMaxHealth = 1.0f;
			mArmor = 1.0f;
			mCriticalChance = 1.0f;
			mReloadTime = 1.0f;
			mExperienceBonus = 1.0f;
			mSilverBonus = 1.0f;
			mAmmoPenetration = 1.0f;
			mAmmoDamage = 1.0f;
		}
    }
}
