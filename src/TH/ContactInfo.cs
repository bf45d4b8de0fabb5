/*
 * Reads a contact entry of 18 fixed bytes plus a padded UTF-16 name: GUID, name, rank, premium
 * expiry, flags and status.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class ContactInfo
    {
        public uint mGUID;
        public string mName;
        public ushort mRank;
        public long mPremiumAccountExpireTime;
        public ushort mFlags;
        public ushort mStatus;

        public ContactInfo()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mGUID = br.ReadUInt32();
            mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
            // Removes only the trailing NUL characters left by the fixed-width padding.
            mName = mName.TrimEnd((char)0);
            mRank = br.ReadUInt16();
            mPremiumAccountExpireTime = br.ReadInt64();
            mFlags = br.ReadUInt16();
            mStatus = br.ReadUInt16();
		}
    }
}
