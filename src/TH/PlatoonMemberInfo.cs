/*
 * Reads a platoon member: server ID, GUID, fixed-width UTF-16 name, rank, premium expiry, status,
 * a float queue weight bonus and a tank uint.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class PlatoonMemberInfo
    {
        public ushort mServerID;
        public uint mGUID;
        public string mName;
        public ushort mRank;
        public long mPremiumAccountExpireTime;
        public ushort mStatus;
        public float mQueueWeightBonus;
		public uint mTank;

        public PlatoonMemberInfo()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mServerID = br.ReadUInt16();
			mGUID = br.ReadUInt32();
			// The name field's full padded width is consumed before trimming, so rank starts at
			// the right offset.
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);			
			mRank = br.ReadUInt16();
			mPremiumAccountExpireTime = br.ReadInt64();
			mStatus = br.ReadUInt16();
			// ReadSingle takes four bytes as an IEEE 754 single-precision value.
			mQueueWeightBonus = br.ReadSingle();
			mTank = br.ReadUInt32();
		}
    }
}
