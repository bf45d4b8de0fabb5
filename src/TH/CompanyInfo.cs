/*
 * Decodes a company profile whose four strings are fixed-width UTF-16 fields, each (limit + 1) * 2
 * bytes with trailing NULs stripped. Fields are read in wire order: ID, name, commander name,
 * reputation, member limit, required rank, profile, bulletin. Changing that order shifts every
 * field after the change.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyInfo
    {
		/// <summary>
		/// Values are set explicitly, so reordering the names leaves each one's number unchanged.
		/// </summary>
		public enum				Field
		{	
			REQUIRED_RANK = 0,
			PROFILE = 1,
			BULLETIN = 2,
		};

		public uint mID;
		public string mName;
		public string mCommanderName;
		public ulong mReputation;
		public ushort mMemberLimit;
        public ushort mRequiredRank;
        public string mProfile;
        public string mBulletin;

        public CompanyInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mID = br.ReadUInt32();
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mCommanderName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mCommanderName = mCommanderName.TrimEnd((char)0);
			mReputation = br.ReadUInt64();
			mMemberLimit = br.ReadUInt16();
            mRequiredRank = br.ReadUInt16();
			// Profile and bulletin each have their own length limit, and a short text still
			// consumes the full padded width.
			mProfile = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_PROFILE_WSTR + 1) * 2));
			mProfile = mProfile.TrimEnd((char)0);
			mBulletin = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_BULLETIN_WSTR + 1) * 2));
			mBulletin = mBulletin.TrimEnd((char)0);
        }
    }
}
