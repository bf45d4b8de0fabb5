/*
 * Reads a 10-byte sign entry: a ushort type followed by a signed 64-bit time.
 */
using System.IO;

namespace TH
{
    public class SignInstance
    {
		public ushort mType;
		public long mTime;

        public SignInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mType = br.ReadUInt16();
            mTime = br.ReadInt64();
		}
    }
}
