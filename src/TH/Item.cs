/*
 * Depot item wrappers around the instance records read from the server. Each constructor passes
 * the record's slot up as the item ID and tags the item with its ItemType, and applied items also
 * copy the kind at construction. Vehicles and crews read their kind straight from their instance.
 * The mounted and applied vehicle links start null and are filled only by their setters.
 */
namespace TH
{
    /// <summary>
    /// A depot item; its ID is the depot slot it is stored in.
    /// </summary>
    public abstract class Item
    {
        /// <summary>
        /// Set once in the constructor; there is no setter.
        /// </summary>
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
            // Read live from the instance, so changes to the record show here; exterior and badge
            // kinds are instead copied when the item is built.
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
        /// <summary>
        /// Null until SetMountedVehicle is called; no constructor sets it.
        /// </summary>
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

    /// <summary>
    /// An item of some kind that is applied to a vehicle: an exterior or a badge.
    /// </summary>
    public abstract class AppliedItem : Item
    {
        protected uint mKind;
        protected Vehicle mAppliedVehicle;

        protected AppliedItem(uint id, ItemType itemType, uint kind) : base(id, itemType)
        {
            // Kind is copied from the instance here, so a later change to that instance's mKind
            // does not reach GetKind.
            mKind = kind;
        }

        public uint GetKind()
        {
            return mKind;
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

    public class Exterior : AppliedItem
    {
        protected ExteriorInstance mInstance;

        public Exterior(ExteriorInstance instance) : base(instance.mSlot, ItemType.IT_EXTERIOR, instance.mKind)
        {
            mInstance = instance;
        }
    }

    public class Badge : AppliedItem
    {
        protected BadgeInstance mInstance;

        public Badge(BadgeInstance instance) : base(instance.mSlot, ItemType.IT_BADGE, instance.mKind)
        {
            mInstance = instance;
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
            // Like Vehicle, this reads the kind live from its instance.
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
