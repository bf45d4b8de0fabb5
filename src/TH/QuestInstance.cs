/*
 * Reads a quest entry: kind, type, event, QUEST_CONDITION_COUNT uint data values, then a state and
 * a one-byte checked flag.
 */
using System.IO;

namespace TH
{
    public class QuestInstance
    {
		public uint mKind;
		public uint mType;
		public uint mEvent;
		public uint[] mData = new uint[Defines.QUEST_CONDITION_COUNT];
		public ushort mState;
		public bool mChecked;

        public QuestInstance()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mKind = br.ReadUInt32();
            mType = br.ReadUInt32();
            mEvent = br.ReadUInt32();

			// The data block has a fixed length, and every slot is read whatever the quest's type.
			for(int ii=0; ii<Defines.QUEST_CONDITION_COUNT; ii++)
			{
				mData[ii] = br.ReadUInt32();
			}

            mState = br.ReadUInt16();
            mChecked = br.ReadBoolean();
		}
    }
}
