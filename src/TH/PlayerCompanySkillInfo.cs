/*
 * Reads a 12-byte company skill entry: a uint skill, then a signed 64-bit expiry time.
 */
using System.IO;

namespace TH
{
    public class PlayerCompanySkillInfo
    {
        public uint mSkill;
        public long mExpireTime;

        public PlayerCompanySkillInfo()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mSkill = br.ReadUInt32();
			mExpireTime = br.ReadInt64();
		}
    }
}
