/*
 * Reads a 16-byte badge entry: slot and kind as uint, then a signed 64-bit expiry time.
 */
using System.IO;

namespace TH
{
    public class BadgeInstance
    {
		public uint mSlot;
		public uint mKind;
		public long mExpireTime;

        public BadgeInstance()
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
