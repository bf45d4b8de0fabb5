/*
 * Reads one battle consumption record: battle, vehicle, time, then MAX_AMMO_TYPE ammo amounts, 16
 * + 4 * MAX_AMMO_TYPE bytes.
 */
using System.IO;

namespace TH
{
    public class PlayerBattleConsume
    {
		public uint mBattle;
		public uint mVehicle;
		public long mTime;
		/// <summary>
		/// Sized at construction and refilled slot by slot on each Read.
		/// </summary>
		public uint[] mAmmoAmount = new uint[Defines.MAX_AMMO_TYPE];

        public PlayerBattleConsume()
        {
        }
		
		public void Read(BinaryReader br)
		{
			mBattle = br.ReadUInt32();
			mVehicle = br.ReadUInt32();
			mTime = br.ReadInt64();
			for(ushort ii=0; ii<Defines.MAX_AMMO_TYPE; ii++)
			{
				mAmmoAmount[ii] = br.ReadUInt32();
			}
		}
    }
}
