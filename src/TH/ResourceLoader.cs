using UnityEngine;

namespace TH
{
    /// <summary>
    /// The download of one asset bundle, made by ResourceManager.Load. A failed download (no such
    /// bundle) is done too, with no data stream.
    /// </summary>
    public class ResourceLoader
    {
        protected WWW mWWW;
        protected AssetBundle mAssetBundle;
        protected bool mTouched = true;

        public ResourceLoader(string url)
        {
            mWWW = new WWW(url);
        }

        /// <summary>True once the download has finished, whether or not the bundle was found.</summary>
        public bool IsDone()
        {
            if (mWWW.isDone && mAssetBundle == null)
            {
                mAssetBundle = mWWW.assetBundle;
            }
            return mWWW.isDone;
        }

        public float GetProgress()
        {
            return mWWW.progress;
        }

        /// <summary>The loaded bundle; null while loading or when the bundle is missing.</summary>
        public AssetBundle GetDataStream()
        {
            IsDone();
            return mAssetBundle;
        }

        internal bool Touch(bool touched)
        {
            bool was = mTouched;
            mTouched = touched;
            return was;
        }

        internal void Unload(bool unloadAllLoadedObjects)
        {
            if (GetDataStream() != null)
            {
                mAssetBundle.Unload(unloadAllLoadedObjects);
            }
        }
    }
}
