/*
 * Decodes a player's battle loadout into fields and arrays allocated at construction, and ends by
 * reading the nested TankStatsModifier from the same stream. The wire order differs from the
 * declaration order: the ammo array and both module arrays come right after mTank, and exterior,
 * badge and crew follow them. All module types are read before any module grade, so the two arrays
 * pair up by index.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class PlayerBattleInfo
    {
        public string mName;
        public ushort mRank;
        public long mPremiumAccountExpireTime;
        public uint mVehicle;
        public uint mTank;
        public uint mExterior;
        public uint mBadge;
        public uint mCrew;
        public uint mCrewKind;
        public ushort mCrewSkillPoints;
        /// <summary>
        /// These arrays are created once here, and Read fills them in place.
        /// </summary>
        public uint[] mAmmoAmount = new uint[Defines.MAX_AMMO_TYPE];
        public ushort[] mModuleTypes = new ushort[Defines.MAX_MODULE_SLOTS];
        public ushort[] mModuleGrades = new ushort[Defines.MAX_MODULE_SLOTS];
		public ushort mPlatoonSize;
		public ushort mBattleWithCompanyMembers;
		public TankStatsModifier mTankStatsModifier = new TankStatsModifier();

        public PlayerBattleInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mRank = br.ReadUInt16();
            mPremiumAccountExpireTime = br.ReadInt64();
            mVehicle = br.ReadUInt32();
			mTank = br.ReadUInt32();
			for(ushort ii=0; ii<Defines.MAX_AMMO_TYPE; ii++)
			{
				mAmmoAmount[ii] = br.ReadUInt32();
			}
			for(ushort ii=0; ii<Defines.MAX_MODULE_SLOTS; ii++)
			{
                mModuleTypes[ii] = br.ReadUInt16();
			}
			for(ushort ii=0; ii<Defines.MAX_MODULE_SLOTS; ii++)
			{
				mModuleGrades[ii] = br.ReadUInt16();
			}
			// Exterior, badge and crew sit after the arrays on the wire even though they are
			// declared before them.
			mExterior = br.ReadUInt32();
			mBadge = br.ReadUInt32();
			mCrew = br.ReadUInt32();
            mCrewKind = br.ReadUInt32();
            mCrewSkillPoints = br.ReadUInt16();
            mPlatoonSize = br.ReadUInt16();
            mBattleWithCompanyMembers = br.ReadUInt16();
			// The modifier's 17 floats (68 bytes) are read last, into the object that already
			// exists from construction.
			mTankStatsModifier.Read(br);
        }
    }
}
