/*
 * Decodes a company event: a time, a type, then MAX_COMPANY_EVENT_PARAMETERS IDs followed by the
 * same number of padded player names.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyEventInfo
    {
		public long mTime;
		public CompanyEventType mType;
		/// <summary>
		/// Both arrays are allocated once at construction and overwritten in place by each Read.
		/// </summary>
		public uint[] mIDs = new uint[Defines.MAX_COMPANY_EVENT_PARAMETERS];
		public string[] mNames = new string[Defines.MAX_COMPANY_EVENT_PARAMETERS];

        public CompanyEventInfo()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mTime = br.ReadInt64();
            // The ushort is cast straight to the enum, so a value with no named member is kept as
            // it is.
            mType = (CompanyEventType)br.ReadUInt16();
			for(int ii=0; ii<Defines.MAX_COMPANY_EVENT_PARAMETERS; ii++)
			{
				mIDs[ii] = br.ReadUInt32();
			}
			// Every ID comes before any name, so the stream holds two blocks rather than
			// interleaved ID-name pairs.
			for(int ii=0; ii<Defines.MAX_COMPANY_EVENT_PARAMETERS; ii++)
			{
				mNames[ii] = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
				mNames[ii] = mNames[ii].TrimEnd((char)0);
			}
		}
    }
}
