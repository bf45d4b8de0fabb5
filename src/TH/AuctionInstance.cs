/*
 * Decodes one auction record in strict wire order: the nested AuctionID, a fixed-width UTF-16
 * name, silver, gold type, end time and state.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class AuctionInstance
    {
        public AuctionID mID = new AuctionID();
        public string mName;
        public ulong mSilver;
        public ushort mGoldType;
        public long mEndTime;
        public ushort mState;

        public AuctionInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mID.Read(br);
			// The name field is (MAX_PLAYER_NAME_WSTR + 1) two-byte units wide whatever the text
			// length, so the stream advances by that full width and trailing NUL padding is cut
			// next.
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mSilver = br.ReadUInt64();
			mGoldType = br.ReadUInt16();
			mEndTime = br.ReadInt64();
			mState = br.ReadUInt16();
		}
    }
}
