/*
 * Reads one player ladder row: GUID, padded UTF-16 name, rank, premium expiry and mData, 18 bytes
 * plus the name field.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class LadderItem
    {
        public uint mGUID;
        public string mName;
        public ushort mRank;
        public long mPremiumAccountExpireTime;
		public uint mData;

        public LadderItem()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mGUID = br.ReadUInt32();
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mRank = br.ReadUInt16();
			mPremiumAccountExpireTime = br.ReadInt64();
			// mData is taken as a plain uint and is not interpreted here.
			mData = br.ReadUInt32();
		}
    }
}
