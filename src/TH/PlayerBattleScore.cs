/*
 * Decodes a player's per-battle score in one fixed sequence of reads: 86 bytes of scalars plus
 * four bytes for each of the MAX_PLAYERS_PER_BATTLE_TEAM entries of mDestroyedEnemies. Field
 * widths range from one-byte flags to eight-byte totals, so each read call must keep both its
 * position and its type to stay aligned.
 */
using System.IO;

namespace TH
{
    public class PlayerBattleScore
    {
        /// <summary>
        /// These defaults of true hold only until Read replaces them with stream values.
        /// </summary>
        public bool mLeave = true;
        public bool mSurvived = true;
        public float mDestructionTime;
        public ushort mDestructions;
        public uint mShotsFired;
        public uint mHits;
        public uint mPenetrations;
        public uint mHitsReceived;
        public uint mPotentialDamageReceived;
        public uint mDamageCaused;
        public uint mDamageCausedToAllies;
        public ushort mEnemiesDetected;
        public ushort mEnemiesDestroyed;
        /// <summary>
        /// Fixed length: every slot is read, so the record size does not depend on
        /// mEnemiesDestroyed.
        /// </summary>
        public uint[] mDestroyedEnemies = new uint[Defines.MAX_PLAYERS_PER_BATTLE_TEAM];
		public ushort mEnemiesDestroyedUsingPremiumAmmo;
        public ushort mAlliesDestroyed;
        public float mBaseCapturePoints;
        public float mBaseDefensePoints;
		public float mTraveled;
		public uint mFFAScore;
		public ushort mFFARank;
		public uint mFFAPoint;
		public uint mAchievements;
		public ulong mExperience;
		public ulong mSilver;

        public PlayerBattleScore()
        {
        }
		
        public void Read(BinaryReader br)
        {
			// Each ReadBoolean takes one byte, and a nonzero value means true.
			mLeave = br.ReadBoolean();
			mSurvived = br.ReadBoolean();
			mDestructionTime = br.ReadSingle();
			mDestructions = br.ReadUInt16();
			mShotsFired = br.ReadUInt32();
			mHits = br.ReadUInt32();
			mPenetrations = br.ReadUInt32();
			mHitsReceived = br.ReadUInt32();
			mPotentialDamageReceived = br.ReadUInt32();
			mDamageCaused = br.ReadUInt32();
			mDamageCausedToAllies = br.ReadUInt32();
			mEnemiesDetected = br.ReadUInt16();
			mEnemiesDestroyed = br.ReadUInt16();
			for(int ii=0; ii<Defines.MAX_PLAYERS_PER_BATTLE_TEAM; ii++)
			{
				mDestroyedEnemies[ii] = br.ReadUInt32();
			}
			mEnemiesDestroyedUsingPremiumAmmo = br.ReadUInt16();
			mAlliesDestroyed = br.ReadUInt16();
			mBaseCapturePoints = br.ReadSingle();
			mBaseDefensePoints = br.ReadSingle();
			mTraveled = br.ReadSingle();
			// mFFARank is two bytes between two four-byte values; reading it at another width
			// would misplace everything after it.
			mFFAScore = br.ReadUInt32();
			mFFARank = br.ReadUInt16();
			mFFAPoint = br.ReadUInt32();
			mAchievements = br.ReadUInt32();
			mExperience = br.ReadUInt64();
			mSilver = br.ReadUInt64();
        }
    }
}
