using System.IO;

namespace TH
{
    /// <summary>
    /// One vehicle record from the server; Read consumes its fields in wire order.
    /// </summary>
    public class VehicleInstance
    {
		public uint mSlot;
		public uint mKind;
		public ushort mNumModuleSlots;
		public uint[] mModules = new uint[Defines.MAX_MODULE_SLOTS];
		public uint mExterior;
		public uint mBadge;
		public uint[] mAmmoAmount = new uint[Defines.MAX_AMMO_TYPE];

        public VehicleInstance()
        {
        }
		
		/// <summary>
		/// The module array always holds MAX_MODULE_SLOTS slot IDs, of which mNumModuleSlots are in
		/// use; the ammunition counts close the record, one per ammo type.
		/// </summary>
		public void Read(BinaryReader br)
		{
			mSlot = br.ReadUInt32();
			mKind = br.ReadUInt32();
			mNumModuleSlots = br.ReadUInt16();
			for(ushort ii=0; ii<Defines.MAX_MODULE_SLOTS; ii++)
			{
				mModules[ii] = br.ReadUInt32();
			}
			mExterior = br.ReadUInt32();
			mBadge = br.ReadUInt32();
			for(ushort ii=0; ii<Defines.MAX_AMMO_TYPE; ii++)
			{
				mAmmoAmount[ii] = br.ReadUInt32();
			}
		}
    }
}
