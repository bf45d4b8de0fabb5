/*
 * Reads an 8-byte auction key from a stream: mGUID first, then mID, each a little-endian uint.
 */
using System.IO;

namespace TH
{
    public class AuctionID
    {
        public uint mGUID;
        public uint mID;

        public AuctionID()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mGUID = br.ReadUInt32();
            mID = br.ReadUInt32();
		}
    }
}
