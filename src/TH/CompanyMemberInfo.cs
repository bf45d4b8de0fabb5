/*
 * Reads a company member record: server, GUID, padded UTF-16 name, position, rank, reputation
 * totals, premium expiry, status and last logout time.
 */
using System.IO;
using System.Text;

namespace TH
{
    public class CompanyMemberInfo
    {
		/// <summary>
		/// Explicit values keep each name's number fixed regardless of declaration order.
		/// </summary>
		public enum				Field
		{	
			RANK = 0,
			PREMIUMACCOUNTEXPIRETIME = 1,
			POSITION = 2,
		};

        public ushort mServer;
        public uint mGUID;
        public string mName;
        public ushort mPosition;
        public ushort mRank;
        public ulong mReputation;
        public ulong mReputationDaily;
		public ushort mReputationBattleDaily;
        public long mPremiumAccountExpireTime;
        public ushort mStatus;
        public long mLastLogoutTime;

        public CompanyMemberInfo()
        {
        }
		
        public void Read(BinaryReader br)
        {
			mServer = br.ReadUInt16();
			mGUID = br.ReadUInt32();
			mName = System.Text.Encoding.Unicode.GetString(br.ReadBytes((Defines.MAX_PLAYER_NAME_WSTR + 1) * 2));
			mName = mName.TrimEnd((char)0);
			mPosition = br.ReadUInt16();
			mRank = br.ReadUInt16();
			mReputation = br.ReadUInt64();
			// Two 8-byte reputation counters are followed by a 2-byte daily battle counter, so
			// widths change mid-record and each read must match the wire width exactly.
			mReputationDaily = br.ReadUInt64();
			mReputationBattleDaily = br.ReadUInt16();
			mPremiumAccountExpireTime = br.ReadInt64();
			mStatus = br.ReadUInt16();
			mLastLogoutTime = br.ReadInt64();
        }
    }
}
