/*
 * Keeps a player's items in a dictionary keyed by each item's own ID (its slot) and tracks the
 * highest ID stored so that GetFreeSlot can find the lowest unused slot. The lookup methods scan
 * that dictionary by item type, and the vehicle methods follow slot IDs held in a vehicle's
 * instance data (modules, exterior, badge) back into it. UpdateVehicleMountedItems links those
 * items to their vehicle. The price methods add up tech, ammo and module-upgrade costs from the
 * data managers, then scale each item's total by a depreciation factor.
 */
using UnityEngine;
using System.Collections.Generic;
using TH;

namespace TH {
public class Depot {

	/// <summary>
	/// Highest ID stored since the last ClearItems; RemoveItem does not lower it, so it can point
	/// past the current items.
	/// </summary>
	protected uint                         mMaxSlot;
	protected Dictionary< uint, Item >     mItems = new Dictionary<uint, Item>();
	
	public Depot () {

	}
	
    public  void ClearItems() {
        mItems.Clear();
        mMaxSlot = 0;
    }

	public void StoreItem( Item item ) {
		// Storing an item whose ID is already present replaces the earlier item in that slot.
		mItems[ item.GetID() ] = item;
		
		if (item.GetID() > mMaxSlot ) {
			mMaxSlot = item.GetID();
		}
	}
	
	/// <summary>
	/// A slot that holds nothing is ignored.
	/// </summary>
	public void RemoveItem( uint slot ) {
		if ( mItems.ContainsKey( slot ) ) {
			mItems.Remove( slot );
		}
	}

	public void RemoveItems( List<uint> slots ){
		foreach(uint slot in slots ){
			RemoveItem(slot);
		}
	}
	
	public Item GetItem( uint slot ) {
		Item item = null;
		// TryGetValue leaves item null when the slot is absent, so callers get null for an empty
		// slot.
		mItems.TryGetValue( slot, out item );
		return item;
	}
	
	/// <summary>
	/// Returns the first match in dictionary enumeration order; speakers match on type alone, with
	/// kind ignored, and types not handled below yield null.
	/// </summary>
	public Item GetItem( ItemType type, uint kind ) {
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == type ) {
                if (type == ItemType.IT_VEHICLE) {
                    if (((Vehicle)(pair.Value)).GetKind() == kind) {
                        return pair.Value;
                    }
                }
                else if (type == ItemType.IT_EXTERIOR) {
                    if (((Exterior)(pair.Value)).GetKind() == kind) {
                        return pair.Value;
                    }
                }
                else if (type == ItemType.IT_BADGE) {
                    if (((Badge)(pair.Value)).GetKind() == kind) {
                        return pair.Value;
                    }
                }


                if (type == ItemType.IT_CREW) {
                    if (((Crew)(pair.Value)).GetKind() == kind) {
                        return pair.Value;
                    }
                }
                else if (type == ItemType.IT_SPEAKER) {
                    return pair.Value;
                }
			}
		}
		
		return null;
	}
	
	public Dictionary<uint, Item> GetItems() {
		return mItems;
	}
	
	/// <summary>
	/// Scans slots 0 to mMaxSlot for the first gap: with IDs 0, 1 and 3 it returns 2, with IDs 0, 1
	/// and 2 it returns 3, and an empty depot returns 0.
	/// </summary>
	public uint GetFreeSlot() {
		uint additionalSlots = mMaxSlot + 1;
		
		for ( uint i = 0; i < additionalSlots; ++i ) {
			if ( !mItems.ContainsKey( i ) ) {
				return i;
			}
		}
		
		return additionalSlots;
	}
	
	public uint GetNumVehicles() {
		uint num = 0;
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_VEHICLE ) {
				num += 1;
			}
		}
		
		return num;
	}
	
	public List<Vehicle> GetVehicles() {
		List<Vehicle> vehicles = new List<Vehicle>();
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_VEHICLE ) {
				vehicles.Add( pair.Value as Vehicle );
			}
		}
		return vehicles;
	}
	
	/// <summary>
	/// The "primary" vehicle is simply the first one met in dictionary enumeration order, and null
	/// if there are none.
	/// </summary>
	public Vehicle GetPrimaryVehicle() {
		Vehicle vehicle = null;
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_VEHICLE ) {
				vehicle = pair.Value as Vehicle;
				break;
			}
		}
		return vehicle;
	}
	
	/// <summary>
	/// Module slot IDs come from the vehicle's instance; the first stored module whose mType equals
	/// moduleType is returned, and an empty or missing slot is skipped.
	/// </summary>
	public Module GetModuleMountedOnVehicle( uint vehicleID, ModuleType moduleType ) {
		Vehicle vehicle = (Vehicle)GetItem( vehicleID );
		if ( vehicle != null ) {
			for ( ushort i = 0; i < vehicle.GetInstance().mNumModuleSlots; ++i ) {
				Module module = (Module)GetItem( vehicle.GetInstance().mModules[i] );
				if ( module != null && module.GetInstance().mType == (int)moduleType ) {
					return module;
				}
			}
		}
		return null;
	}
	
	public List<Crew> GetCrews() {
		List<Crew> crews = new List<Crew>();
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_CREW ) {
				crews.Add( pair.Value as Crew );
			}
		}
		return crews;
	}
	
	/// <summary>
	/// Picked like GetPrimaryVehicle: the first crew in enumeration order.
	/// </summary>
	public Crew GetPrimaryCrew() {
		Crew crew = null;
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_CREW ) {
				crew = pair.Value as Crew;
				break;
			}
		}
		return crew;	
	}
	
	public uint GetNumCrews() {
		uint num = 0;
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_CREW ) {
				num += 1;
			}
		}
		return num;
	}
	
	/// <summary>
	/// Resolves IDs through GetItem, so this only links items that are already stored; run it after
	/// the depot is filled.
	/// </summary>
	public void UpdateVehicleMountedItems() {
		foreach ( KeyValuePair<uint, Item> pair in mItems ) {
			if ( pair.Value.GetItemType() == ItemType.IT_VEHICLE ) {
				Vehicle vehicle = (Vehicle)pair.Value;
				for ( ushort i = 0; i < vehicle.GetInstance().mNumModuleSlots; ++i ) {
					Module module = (Module)GetItem( vehicle.GetInstance().mModules[i] );
					if ( module != null ) {
						module.SetMountedVehicle( vehicle );
					}
				}
				Exterior exterior = (Exterior)GetItem( vehicle.GetInstance().mExterior );
				if ( exterior != null ) {
					exterior.SetAppliedVehicle( vehicle );
				}
                Badge badge = (Badge)GetItem(vehicle.GetInstance().mBadge);
                if (badge != null) {
                    badge.SetAppliedVehicle(vehicle);
                }
			}			
		}	
	}

    public ulong CalcVehicleSoldPrice( Vehicle vehicle ) {
        List<Item> items = new List<Item>();

        for (ushort i = 0; i < vehicle.GetInstance().mNumModuleSlots; ++i) {
            // Modules are looked up in LocalPlayer's depot rather than through this instance's own
            // dictionary.
            Module module = (Module)LocalPlayer.Instance.GetDepot().GetItem( vehicle.GetInstance().mModules[i] );
            if (module != null) {
                items.Add(module);
            }
        }
        // The vehicle is passed again as mount so that module upgrade costs use its tank grade.
        items.Add(vehicle);
        return CalcItemsSoldPrice(items, vehicle);
    }

    public ulong CalcItemsSoldPrice(List<Item> items, Vehicle mount)
    {
        ulong sold = 0;
        foreach (Item item in items)
        {
            if (item.GetItemType() == ItemType.IT_VEHICLE) {
                Vehicle vehicle = (Vehicle)item;
                ulong vehicleSold = 0;
                
                TechData tech = TechDataManager.Instance.GetDataByTank(vehicle.GetKind());
                if (tech != null) {
                    // Gold is turned into silver with the exchange factor, and the cast to ulong
                    // truncates any fraction.
                    vehicleSold += (ulong)((float)tech.mGold * Defines.GOLD_SILVER_EXCHANGE);
                    vehicleSold += tech.mSilver;
                }
                
                TankData tankData = TankDataManager.Instance.GetTankData(vehicle.GetKind());
                for(ushort j = 0; j < Defines.MAX_AMMO_TYPE; ++j)
                {
                    AmmoData ammoData = AmmoDataManager.Instance.GetData(tankData.mAmmo[j]);
                    if (ammoData != null)
                    {
                        // Each ammo type j is priced as the loaded amount times the unit gold cost
                        // (exchanged) plus the unit silver cost.
                        vehicleSold += (ulong)((float)(vehicle.GetInstance().mAmmoAmount[j] * ammoData.mGold) * Defines.GOLD_SILVER_EXCHANGE);
                        vehicleSold += vehicle.GetInstance().mAmmoAmount[j] * ammoData.mSilver;
                    }
                }

                // Depreciation is applied once to the vehicle's total, ammo included.
                vehicleSold = (ulong)((float)vehicleSold * Defines.ITEM_SOLD_DEPRECIATION);
                sold += vehicleSold;
            }
            else if (item.GetItemType() == ItemType.IT_MODULE)
            {
                Module module = (Module)item;
                ulong moduleBuy = 0;
                TankData mountData = TankDataManager.Instance.GetTankData( mount.GetKind() );
                // Upgrades start at grade 2, so a grade 1 module adds nothing; for grade 3 the
                // silver for steps 2 and 3 is summed.
                for (ushort j = 2; j <= module.GetInstance().mGrade; ++j)
                {
                    ModuleUpgradeData upgradeData = ModuleDataManager.Instance.GetUpgradeData( mountData.mGrade, j );
                    if ( upgradeData != null ) {
                        moduleBuy += upgradeData.mSilver;
                    }
                }
                // Each module is depreciated on its own before it is added to the total.
                moduleBuy = (ulong)((float)moduleBuy * Defines.ITEM_SOLD_DEPRECIATION);
                sold += moduleBuy;
            }
        }

        return sold;
    }
}
}
