using UnityEngine;

namespace TH
{
    /// <summary>
    /// The hall's garage: shows the selected depot vehicle's model on the booth of the hall scene,
    /// or at the origin when the scene has no booth.
    /// </summary>
    public class Garage
    {
        protected Transform mBooth;
        protected TankEntity mTankEntity;

        public TankEntity GetTankEntity()
        {
            return mTankEntity;
        }

        public void SetupBoothController()
        {
            GameObject booth = GameObject.Find("Booth");
            mBooth = booth != null ? booth.transform : null;
        }

        /// <summary>
        /// Starts loading the vehicle's model with its exterior and badge; a vehicle without them
        /// gets the tank's defaults. No vehicle in that slot shows nothing.
        /// </summary>
        public void SelectTank(uint tank)
        {
            Destroy();
            Depot depot = LocalPlayer.Instance.GetDepot();
            Vehicle vehicle = depot.GetItem(tank) as Vehicle;
            if (vehicle == null)
            {
                return;
            }
            TankVisualData visualData = TankDataManager.Instance.GetTankVisualData(vehicle.GetKind());
            Exterior exterior = depot.GetItem(vehicle.GetInstance().mExterior) as Exterior;
            Badge badge = depot.GetItem(vehicle.GetInstance().mBadge) as Badge;

            mTankEntity = new TankEntity();
            mTankEntity.SetTankKind(vehicle.GetKind());
            mTankEntity.SetExteriorKind(exterior != null ? exterior.GetKind() : visualData.mDefaultExterior);
            mTankEntity.SetBadgeKind(badge != null ? badge.GetKind() : visualData.mDefaultBadge);
            mTankEntity.Prepare();
        }

        public void Update(float deltaTime)
        {
            if (mTankEntity != null && mTankEntity.GetGameObject() == null && mTankEntity.IsReady())
            {
                mTankEntity.Load();
            }
        }

        public void FrameEnded(float deltaTime)
        {
            if (mTankEntity != null)
            {
                mTankEntity.SetPosition(mBooth != null ? mBooth.position : Vector3.zero);
                mTankEntity.SetOrientation(mBooth != null ? mBooth.rotation : Quaternion.identity);
            }
        }

        public void Destroy()
        {
            if (mTankEntity != null)
            {
                mTankEntity.Destroy();
                mTankEntity = null;
            }
        }
    }
}
