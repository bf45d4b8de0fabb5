/*
 * Reads a crew entry: slot, kind, MAX_CREW_SKILLS skill-point values and a lock flag, 9 + 2 *
 * MAX_CREW_SKILLS bytes.
 */
using System.IO;

namespace TH
{
    public class CrewInstance
    {
        public uint mSlot;
        public uint mKind;
        /// <summary>
        /// Allocated at construction; Read overwrites every slot rather than replacing the array.
        /// </summary>
        public ushort[] mSkillPoint = new ushort[Defines.MAX_CREW_SKILLS];
        public bool mLocked;

        public CrewInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mSlot = br.ReadUInt32();
            mKind = br.ReadUInt32();
			for(ushort ii=0; ii<Defines.MAX_CREW_SKILLS; ii++)
			{
                mSkillPoint[ii] = br.ReadUInt16();
			}
            mLocked = br.ReadBoolean();
		}
    }
}
