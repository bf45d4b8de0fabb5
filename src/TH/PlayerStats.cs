/*
 * Reads a player's stats record of 62 bytes: a 2-byte rank, an 8-byte premium expiry, then
 * thirteen uint counters in the declared order.
 */
using System.IO;

namespace TH
{
    public class PlayerStats
    {
        public ushort mRank;
        public long mPremiumAccountExpireTime;
        public uint mBattlesParticipated;
        public uint mVictories;
        public uint mBattlesSurvived;
        public uint mMVPAchieved;
        public uint mShotsFired;
        public uint mHits;
        public uint mDamageCaused;
        public uint mEnemiesDestroyed;
        public uint mGradesDestroyed;
        public uint mGradesDestroyedSeason;
        public uint mGradesDestroyedSeasonRank;
        public uint mVictoriesSeason;
        public uint mVictoriesSeasonRank;

        public PlayerStats()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mRank = br.ReadUInt16();
			// This 8-byte time sits between the 2-byte rank and the counters, so every later
			// offset depends on it.
			mPremiumAccountExpireTime = br.ReadInt64();
			mBattlesParticipated = br.ReadUInt32();
			mVictories = br.ReadUInt32();
			mBattlesSurvived = br.ReadUInt32();
			mMVPAchieved = br.ReadUInt32();
			mShotsFired = br.ReadUInt32();
			mHits = br.ReadUInt32();
			mDamageCaused = br.ReadUInt32();
			mEnemiesDestroyed = br.ReadUInt32();
			mGradesDestroyed = br.ReadUInt32();
			// Season values come as count-then-rank pairs, with grades before victories.
			mGradesDestroyedSeason = br.ReadUInt32();
			mGradesDestroyedSeasonRank = br.ReadUInt32();
			mVictoriesSeason = br.ReadUInt32();
			mVictoriesSeasonRank = br.ReadUInt32();
        }
    }
}
