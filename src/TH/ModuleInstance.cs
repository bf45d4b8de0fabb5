using System.IO;

namespace TH
{
    public class ModuleInstance
    {
		public uint mSlot;
		public ushort mType;
		public ushort mGrade;

        public ModuleInstance()
        {
        }
		
		/// <summary>
		/// Reads 8 bytes: the slot as a 32-bit value, then the module type and grade as 16-bit ones.
		/// </summary>
		public void Read(BinaryReader br)
		{
			mSlot = br.ReadUInt32();
			mType = br.ReadUInt16();
			mGrade = br.ReadUInt16();
		}
    }
}
