/*
 * Reads battle settings packed with no alignment gaps: 2+2+4+1+4 = 13 bytes for mode, tier,
 * duration, friendly-fire flag and map kind.
 */
using System.IO;

namespace TH
{
    public class BattleInfo
    {
        public ushort mMode;
        public ushort mBattleTier;
        public float mDuration;
        public bool mFriendlyFire;
        public uint mMapKind;

        public BattleInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
            mMode = br.ReadUInt16();
            mBattleTier = br.ReadUInt16();
            mDuration = br.ReadSingle();
            // ReadBoolean takes a single byte, and any nonzero value gives true.
            mFriendlyFire = br.ReadBoolean();
            mMapKind = br.ReadUInt32();
        }
	}
}
