/*
 * Decodes one company ladder row, laid out like the company profile but prefixed by a standing,
 * carrying a member count and having no bulletin. Strings are fixed-width UTF-16 with trailing NUL
 * padding removed, so each field consumes the same number of bytes whatever its text length.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyLadderItem
    {
		public uint mStanding;
		public uint mID;
		public string mName;
		public string mCommanderName;
		public ulong mReputation;
		public ushort mMemberCount;
		public ushort mMemberLimit;
		public ushort mRequiredRank;
		public string mProfile;

        public CompanyLadderItem()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mStanding = br.ReadUInt32();
			mID = br.ReadUInt32();
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mCommanderName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mCommanderName = mCommanderName.TrimEnd((char)0);
			mReputation = br.ReadUInt64();
			// Member count comes before member limit on the wire; swapping these two reads would
			// silently exchange the values.
			mMemberCount = br.ReadUInt16();
			mMemberLimit = br.ReadUInt16();
			mRequiredRank = br.ReadUInt16();
			mProfile = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_PROFILE_WSTR + 1) * 2));
			mProfile = mProfile.TrimEnd((char)0);
        }
    }
}
