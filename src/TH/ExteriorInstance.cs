/*
 * Reads a 16-byte exterior entry: slot and kind as uint, then a signed 64-bit expiry time.
 */
using System.IO;

namespace TH
{
    public class ExteriorInstance
    {
		public uint mSlot;
		public uint mKind;
		public long mExpireTime;

        public ExteriorInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mSlot = br.ReadUInt32();
			mKind = br.ReadUInt32();
			mExpireTime = br.ReadInt64();
		}
    }
}
