/*
 * Exercises the depot held by LocalPlayer.Instance, which every test shares, so the constructor
 * clears it and the class joins the Global collection. Items are built from their instance records
 * and stored by slot, and the slot is what GetID returns. Vehicles name their modules, exterior
 * and badge by those slot numbers, and the links between them are checked after
 * UpdateVehicleMountedItems runs with all of them stored. The sold price also reads the tank,
 * tech, ammunition and module-upgrade tables, which its test loads into their shared managers
 * first.
 */
using System.Collections.Generic;
using Xunit;

namespace TH.Tests
{
    [Collection("Global")]
    public class DepotTests
    {
        /// <summary>
        /// xUnit builds a new test object per test, so the constructor clears this shared depot
        /// before each one.
        /// </summary>
        private readonly Depot mDepot = LocalPlayer.Instance.GetDepot();

        public DepotTests()
        {
            mDepot.ClearItems();
        }

        private Vehicle AddVehicle(uint slot, uint kind, uint[] modules, uint exterior, uint badge, uint[] ammo)
        {
            VehicleInstance instance = new VehicleInstance();
            instance.mSlot = slot;
            instance.mKind = kind;
            // The module list holds depot slot numbers; mNumModuleSlots says how many entries of
            // the array are in use.
            instance.mNumModuleSlots = (ushort)modules.Length;
            // CopyTo writes from index 0 and throws if the list is longer than the instance's
            // array.
            modules.CopyTo(instance.mModules, 0);
            instance.mExterior = exterior;
            instance.mBadge = badge;
            // Amounts in the tank's ammunition order; the array must fit in mAmmoAmount.
            ammo.CopyTo(instance.mAmmoAmount, 0);
            Vehicle vehicle = new Vehicle(instance);
            mDepot.StoreItem(vehicle);
            return vehicle;
        }

        private Module AddModule(uint slot, ModuleType type, ushort grade)
        {
            ModuleInstance instance = new ModuleInstance();
            instance.mSlot = slot;
            instance.mType = (ushort)type;
            instance.mGrade = grade;
            Module module = new Module(instance);
            mDepot.StoreItem(module);
            return module;
        }

        private static CrewInstance CrewOf(uint slot, uint kind)
        {
            CrewInstance crew = new CrewInstance();
            crew.mSlot = slot;
            crew.mKind = kind;
            return crew;
        }

        [Fact]
        public void StoringReplacesRemovingDropsAndLookupsFindByTypeAndKind()
        {
            AddVehicle(1, 10, new uint[0], 0, 0, new uint[Defines.MAX_AMMO_TYPE]);
            // A second item in slot 1 replaces the first, so kind 10 is no longer found.
            Vehicle replacement = AddVehicle(1, 11, new uint[0], 0, 0, new uint[Defines.MAX_AMMO_TYPE]);
            ExteriorInstance exterior = new ExteriorInstance();
            exterior.mSlot = 2;
            exterior.mKind = 101;
            mDepot.StoreItem(new Exterior(exterior));
            BadgeInstance badge = new BadgeInstance();
            badge.mSlot = 3;
            badge.mKind = 201;
            mDepot.StoreItem(new Badge(badge));
            mDepot.StoreItem(new Crew(CrewOf(4, 7)));
            // Only the slot is set, so the lookup below finds the speaker with kind 0.
            SpeakerInstance speaker = new SpeakerInstance();
            speaker.mSlot = 5;
            mDepot.StoreItem(new Speaker(speaker));

            Assert.Same(replacement, mDepot.GetItem(1));
            Assert.Null(mDepot.GetItem(ItemType.IT_VEHICLE, 10));
            Assert.Same(replacement, mDepot.GetItem(ItemType.IT_VEHICLE, 11));
            // GetID returns the slot the item was stored in.
            Assert.Equal(2u, mDepot.GetItem(ItemType.IT_EXTERIOR, 101).GetID());
            Assert.Equal(3u, mDepot.GetItem(ItemType.IT_BADGE, 201).GetID());
            Assert.Equal(4u, mDepot.GetItem(ItemType.IT_CREW, 7).GetID());
            Assert.Null(mDepot.GetItem(ItemType.IT_CREW, 8));
            Assert.Equal(5u, mDepot.GetItem(ItemType.IT_SPEAKER, 0).GetID());

            // Removing by slot also removes the item from the type-and-kind lookup.
            mDepot.RemoveItem(4);
            Assert.Null(mDepot.GetItem(4));
            Assert.Null(mDepot.GetItem(ItemType.IT_CREW, 7));
        }

        [Fact]
        public void FreeSlotIsTheLowestGapElseOnePastTheHighestSlot()
        {
            // An empty depot offers slot 0.
            Assert.Equal(0u, mDepot.GetFreeSlot());
            mDepot.StoreItem(new Crew(CrewOf(0, 1)));
            mDepot.StoreItem(new Crew(CrewOf(1, 1)));
            mDepot.StoreItem(new Crew(CrewOf(3, 1)));
            // Slot 2 is the lowest empty slot below the highest, 3.
            Assert.Equal(2u, mDepot.GetFreeSlot());
            mDepot.StoreItem(new Crew(CrewOf(2, 1)));
            // No gap is left among 0..3, so the answer is one past the highest.
            Assert.Equal(4u, mDepot.GetFreeSlot());
            // Removing the highest slot does not lower the highest slot ever stored.
            mDepot.RemoveItem(3);
            // Slots 0..2 are taken and 3 is empty below the remembered highest, so 3 comes back as
            // a gap.
            Assert.Equal(3u, mDepot.GetFreeSlot());
        }

        [Fact]
        public void VehiclesAndCrewsAreCountedAmongTheOtherItems()
        {
            AddVehicle(1, 1, new uint[0], 0, 0, new uint[Defines.MAX_AMMO_TYPE]);
            AddVehicle(2, 2, new uint[0], 0, 0, new uint[Defines.MAX_AMMO_TYPE]);
            // Stored but counted as neither vehicle nor crew.
            AddModule(3, ModuleType.MT_ARMOR, 1);
            mDepot.StoreItem(new Crew(CrewOf(4, 1)));

            Assert.Equal(2u, mDepot.GetNumVehicles());
            Assert.Equal(2, mDepot.GetVehicles().Count);
            Assert.Equal(1u, mDepot.GetNumCrews());
            Assert.Equal(4u, mDepot.GetCrews()[0].GetID());
            // The only crew is also the primary crew.
            Assert.Equal(4u, mDepot.GetPrimaryCrew().GetID());
        }

        [Fact]
        public void MountedItemsAreLinkedToTheirVehicleAndFoundByModuleType()
        {
            // Modules, exterior and badge are stored before the vehicle that names their slots 11
            // to 14.
            Module armor = AddModule(11, ModuleType.MT_ARMOR, 2);
            Module speed = AddModule(12, ModuleType.MT_SPEED, 1);
            ExteriorInstance exteriorInstance = new ExteriorInstance();
            exteriorInstance.mSlot = 13;
            Exterior exterior = new Exterior(exteriorInstance);
            mDepot.StoreItem(exterior);
            BadgeInstance badgeInstance = new BadgeInstance();
            badgeInstance.mSlot = 14;
            Badge badge = new Badge(badgeInstance);
            mDepot.StoreItem(badge);
            Vehicle vehicle = AddVehicle(1, 1, new uint[] { 11, 12 }, 13, 14, new uint[Defines.MAX_AMMO_TYPE]);

            // The links asserted below are checked after this call.
            mDepot.UpdateVehicleMountedItems();

            Assert.Same(vehicle, armor.GetMountedVehicle());
            Assert.Same(vehicle, speed.GetMountedVehicle());
            Assert.Same(vehicle, exterior.GetAppliedVehicle());
            Assert.Same(vehicle, badge.GetAppliedVehicle());
            // Found by vehicle ID 1 and module type; the speed module is the MT_SPEED one of the
            // two.
            Assert.Same(speed, mDepot.GetModuleMountedOnVehicle(1, ModuleType.MT_SPEED));
            // A type that is not mounted, or an unknown vehicle ID, gives null.
            Assert.Null(mDepot.GetModuleMountedOnVehicle(1, ModuleType.MT_DAMAGE));
            Assert.Null(mDepot.GetModuleMountedOnVehicle(99, ModuleType.MT_SPEED));
        }

        [Fact]
        public void SoldPriceAddsTechAmmunitionAndModuleUpgradesLessDepreciation()
        {
            // The price reads the tech, tank, ammunition and module-upgrade tables, loaded into
            // their shared managers from the test data.
            TechDataManager.Instance.Load(TestData.Table("TechData"));
            TankDataManager.Instance.LoadTankData(TestData.Table("TankData"));
            AmmoDataManager.Instance.Load(TestData.Table("AmmoData"));
            ModuleDataManager.Instance.LoadUpgradeData(TestData.Table("ModuleUpgradeData"));
            AddModule(11, ModuleType.MT_ARMOR, 3);
            AddModule(12, ModuleType.MT_SPEED, 1);
            // Tank kind 3 with the grade 3 armour and grade 1 speed modules, and 10, 4 and 2
            // rounds of its three ammunition kinds.
            Vehicle vehicle = AddVehicle(1, 3, new uint[] { 11, 12 }, 0, 0, new uint[] { 10, 4, 2 });

            // Tank 3: tech 10 gold and 120000 silver, 10 gold at 10 silver each: 120100. Ammunition
            // 31, 32, 33: 10 x 30 silver, 4 x 1 gold, 2 x 50 silver: 300 + 40 + 100. Half of 120540
            // is 60270. The grade 3 module on a grade 2 tank upgrades to grades 2 and 3, 4000 +
            // 12000 silver, half is 8000; the grade 1 module adds nothing.
            Assert.Equal(68270ul, mDepot.CalcVehicleSoldPrice(vehicle));
        }
    }
}
