/*
 * Decodes an applicant entry: player ID, fixed-width UTF-16 name, rank, victory and participation
 * counts, then two 64-bit times.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyApplicantInfo
    {
		public uint mPlayerID;
		public string mName;
		public ushort mRank;
		public uint mVictories;
		public uint mParticipates;
		public long mTime;
        public long mPremiumExpireTime;

        public CompanyApplicantInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mPlayerID = br.ReadUInt32();
			// The whole padded field of (MAX_PLAYER_NAME_WSTR + 1) * 2 bytes is read so later
			// fields stay aligned; a limit of 16 would give 34 bytes.
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mRank = br.ReadUInt16();
			mVictories = br.ReadUInt32();
			mParticipates = br.ReadUInt32();
			mTime = br.ReadInt64();
			mPremiumExpireTime = br.ReadInt64();
        }
    }
}
