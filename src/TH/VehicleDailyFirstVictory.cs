/*
 * Reads a 12-byte entry: a uint vehicle followed by a signed 64-bit time.
 */
using System.IO;

namespace TH
{
    public class VehicleDailyFirstVictory
    {
		public uint mVehicle;
		public long mTime;
		
        public VehicleDailyFirstVictory()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mVehicle = br.ReadUInt32();
			mTime = br.ReadInt64();
		}
    }
}
