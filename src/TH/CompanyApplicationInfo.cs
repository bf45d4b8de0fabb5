/*
 * Reads one company application: company ID, padded UTF-16 company name, status and time.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyApplicationInfo
    {
        public uint mCompanyID;
        public string mName;
        public ushort mStatus;
        public long mTime;

        public CompanyApplicationInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mCompanyID = br.ReadUInt32();
			// Sized by the company-name limit rather than the player-name one, and trailing NULs
			// are trimmed after decoding.
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_COMPANY_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mStatus = br.ReadUInt16();
			mTime = br.ReadInt64();
        }
    }
}
