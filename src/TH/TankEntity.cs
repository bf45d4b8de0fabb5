using UnityEngine;

namespace TH
{
	/// <summary>
	/// The tank's model in the scene. Prepare starts loading the exterior's model bundle and the
	/// badge's bundle through ResourceManager; once IsReady, Load instantiates the model. Until
	/// then GetGameObject is null and the setters do nothing.
	/// </summary>
	public class TankEntity
	{
		protected uint mTankKind = 0;
		protected uint mExteriorKind = 0;
		protected uint mBadgeKind = 0;
		protected ExteriorData mExteriorData = null;
		protected BadgeData mBadgeData = null;
		protected ResourceLoader mModelLoader = null;
		protected ResourceLoader mBadgeLoader = null;
		protected GameObject mGameObject = null;
		protected Texture2D mBadgeTexture = null;
		/// <summary>
		/// The model's own renderers, taken at Load, so effects attached later are left alone.
		/// </summary>
		protected Renderer[] mRenderers = new Renderer[0];

		public void SetTankKind(uint kind)
		{
			mTankKind = kind;
		}

		public void SetExteriorKind(uint kind)
		{
			mExteriorKind = kind;
		}

		public void SetBadgeKind(uint kind)
		{
			mBadgeKind = kind;
		}

		public void Prepare()
		{
			mExteriorData = ExteriorDataManager.Instance.GetData(mExteriorKind);
			mBadgeData = BadgeDataManager.Instance.GetData(mBadgeKind);
			mModelLoader = ResourceManager.Instance.Load(mExteriorData.mFilename);
			mBadgeLoader = ResourceManager.Instance.Load(mBadgeData.mFilename);
		}

		/// <summary>
		/// True once both bundles Prepare asked for have finished loading.
		/// </summary>
		public bool IsReady()
		{
			return mModelLoader != null && mModelLoader.IsDone() && mBadgeLoader.IsDone();
		}

		/// <summary>
		/// Expects IsReady. The model is named in the exterior's bundle by mResourceName, the
		/// badge texture likewise in the badge's bundle.
		/// </summary>
		public void Load()
		{
			GameObject model = mModelLoader.GetDataStream().Load(mExteriorData.mResourceName, typeof(GameObject)) as GameObject;
			mGameObject = Object.Instantiate(model) as GameObject;
			mRenderers = mGameObject.GetComponentsInChildren<Renderer>();
			mBadgeTexture = mBadgeLoader.GetDataStream().Load(mBadgeData.mResourceName, typeof(Texture2D)) as Texture2D;
		}

		public void Destroy()
		{
			Object.Destroy(mGameObject);
			mGameObject = null;
			mRenderers = new Renderer[0];
		}

		public GameObject GetGameObject()
		{
			return mGameObject;
		}

		public void SetPosition(Vector3 position)
		{
			if (mGameObject != null)
			{
				mGameObject.transform.position = position;
			}
		}

		public void SetOrientation(Quaternion orientation)
		{
			if (mGameObject != null)
			{
				mGameObject.transform.rotation = orientation;
			}
		}

		public void SetColor(Color color)
		{
			foreach (Renderer renderer in mRenderers)
			{
				renderer.material.color = color;
			}
		}

		public void SetVisible(bool visible)
		{
			foreach (Renderer renderer in mRenderers)
			{
				renderer.enabled = visible;
			}
		}

		public void SetReceiveShadows(bool receive)
		{
			foreach (Renderer renderer in mRenderers)
			{
				renderer.receiveShadows = receive;
			}
		}
	}
}
