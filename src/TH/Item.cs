namespace TH
{
    /// <summary>
    /// A depot item; its ID is the depot slot it is stored in.
    /// </summary>
    public abstract class Item
    {
        protected uint mID;
        protected ItemType mItemType;

        protected Item(uint id, ItemType itemType)
        {
            mID = id;
            mItemType = itemType;
        }

        public uint GetID()
        {
            return mID;
        }

        public ItemType GetItemType()
        {
            return mItemType;
        }
    }

    public class Vehicle : Item
    {
        protected VehicleInstance mInstance;

        public Vehicle(VehicleInstance instance) : base(instance.mSlot, ItemType.IT_VEHICLE)
        {
            mInstance = instance;
        }

        public uint GetKind()
        {
            return mInstance.mKind;
        }

        public VehicleInstance GetInstance()
        {
            return mInstance;
        }
    }

    public class Module : Item
    {
        protected ModuleInstance mInstance;
        protected Vehicle mMountedVehicle;

        public Module(ModuleInstance instance) : base(instance.mSlot, ItemType.IT_MODULE)
        {
            mInstance = instance;
        }

        public ModuleInstance GetInstance()
        {
            return mInstance;
        }

        public Vehicle GetMountedVehicle()
        {
            return mMountedVehicle;
        }

        public void SetMountedVehicle(Vehicle vehicle)
        {
            mMountedVehicle = vehicle;
        }
    }

    public class Exterior : Item
    {
        protected ExteriorInstance mInstance;
        protected Vehicle mAppliedVehicle;

        public Exterior(ExteriorInstance instance) : base(instance.mSlot, ItemType.IT_EXTERIOR)
        {
            mInstance = instance;
        }

        public uint GetKind()
        {
            return mInstance.mKind;
        }

        public Vehicle GetAppliedVehicle()
        {
            return mAppliedVehicle;
        }

        public void SetAppliedVehicle(Vehicle vehicle)
        {
            mAppliedVehicle = vehicle;
        }
    }

    public class Badge : Item
    {
        protected BadgeInstance mInstance;
        protected Vehicle mAppliedVehicle;

        public Badge(BadgeInstance instance) : base(instance.mSlot, ItemType.IT_BADGE)
        {
            mInstance = instance;
        }

        public uint GetKind()
        {
            return mInstance.mKind;
        }

        public Vehicle GetAppliedVehicle()
        {
            return mAppliedVehicle;
        }

        public void SetAppliedVehicle(Vehicle vehicle)
        {
            mAppliedVehicle = vehicle;
        }
    }

    public class Crew : Item
    {
        protected CrewInstance mInstance;

        public Crew(CrewInstance instance) : base(instance.mSlot, ItemType.IT_CREW)
        {
            mInstance = instance;
        }

        public uint GetKind()
        {
            return mInstance.mKind;
        }
    }

    public class Speaker : Item
    {
        protected SpeakerInstance mInstance;

        public Speaker(SpeakerInstance instance) : base(instance.mSlot, ItemType.IT_SPEAKER)
        {
            mInstance = instance;
        }
    }
}
