/*
 * Reads a player's battle result: 40 bytes of battle, mode, outcome, map, time, duration, vehicle,
 * crew and team counts, then the nested PlayerBattleScore from the same stream.
 */
using System.IO;

namespace TH
{
    public class PlayerBattleResult
    {
		public uint mBattle;
		public ushort mMode;
		public ushort mVictoryCondition;
		public ushort mVictory;
		public uint mMap;
		public long mTime;
		public float mDuration;
		public uint mVehicle;
		public uint mCrew;
        public ushort mPlatoonSize;
        public ushort mBattleWithCompanyMembers;
        public ushort mNumPlayers;
		/// <summary>
		/// Created together with the result, so Read fills this existing score and overwrites its
		/// defaults.
		/// </summary>
		public PlayerBattleScore mBattleScore = new PlayerBattleScore();

        public PlayerBattleResult()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mBattle = br.ReadUInt32();
			mMode = br.ReadUInt16();
			mVictoryCondition = br.ReadUInt16();
			mVictory = br.ReadUInt16();
			mMap = br.ReadUInt32();
			mTime = br.ReadInt64();
			mDuration = br.ReadSingle();
			mVehicle = br.ReadUInt32();
			mCrew = br.ReadUInt32();
            mPlatoonSize = br.ReadUInt16();
            mBattleWithCompanyMembers = br.ReadUInt16();
            mNumPlayers = br.ReadUInt16();
			mBattleScore.Read(br);
		}
    }
}
