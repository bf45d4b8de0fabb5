/*
 * Reads an 8-byte speaker entry: a uint slot, then a uint count, little-endian.
 */
using System.IO;

namespace TH
{
    public class SpeakerInstance
    {
		public uint mSlot;
		public uint mCount;

        public SpeakerInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mSlot = br.ReadUInt32();
			mCount = br.ReadUInt32();
		}
    }
}
