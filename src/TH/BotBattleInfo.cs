/*
 * Reads two uints, mName then mTank, 8 bytes; mName is a number here, not text.
 */
using System.IO;

namespace TH
{
    public class BotBattleInfo
    {
		public uint mName;
        public uint mTank;

        public BotBattleInfo()
        {
        }
		
		public void Read(BinaryReader br)
		{
            mName = br.ReadUInt32();
			mTank = br.ReadUInt32();
		}
    }
}
