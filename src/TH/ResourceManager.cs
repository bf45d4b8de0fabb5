using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace TH
{
    /// <summary>A row of the GameDataList table: a bundle name and its path under Application.dataPath.</summary>
    public class ResourceInfo
    {
        public string mName;
        public string mPath;
    }

    /// <summary>
    /// Loads asset bundles by name, one loader per name, from the path the GameDataList gives
    /// under Application.dataPath (a bundle the list does not name is looked for under its own
    /// name). Each load made while listeners are between BeginSources and EndSources becomes a
    /// source of theirs.
    /// </summary>
    public class ResourceManager
    {
        private static ResourceManager sInstance;

        protected DataTable<ResourceInfo> mResourceInfos = new DataTable<ResourceInfo>();
        protected Dictionary<string, ResourceLoader> mLoaders = new Dictionary<string, ResourceLoader>();
        protected List<ResourceLoadingListener> mListeners = new List<ResourceLoadingListener>();

        public static ResourceManager Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new ResourceManager();
                }
                return sInstance;
            }
        }

        public bool IsResourceInfosLoaded()
        {
            return mResourceInfos.IsLoaded();
        }

        public ResourceLoader LoadResourceInfos(string bundleName)
        {
            return Load(bundleName);
        }

        public void ReadResourceInfos(string text)
        {
            mResourceInfos.Load(text);
        }

        /// <summary>The loader of a bundle already loaded, or null; it counts as touched.</summary>
        public ResourceLoader Retrieve(string bundleName)
        {
            ResourceLoader loader;
            if (mLoaders.TryGetValue(bundleName, out loader))
            {
                loader.Touch(true);
            }
            return loader;
        }

        /// <summary>Starts loading the bundle, or returns its loader when it is already loaded or loading.</summary>
        public ResourceLoader Load(string bundleName)
        {
            ResourceLoader loader = Retrieve(bundleName);
            if (loader == null)
            {
                string path = bundleName;
                foreach (ResourceInfo info in mResourceInfos.GetRows())
                {
                    if (info.mName == bundleName)
                    {
                        path = info.mPath;
                    }
                }
                loader = new ResourceLoader(Path.Combine(Application.dataPath, path));
                mLoaders[bundleName] = loader;
            }
            foreach (ResourceLoadingListener listener in mListeners)
            {
                listener.AddSource(loader);
            }
            return loader;
        }

        /// <summary>Unloads the bundle and forgets its loader; a later Load loads it again.</summary>
        public void Unload(string bundleName, bool unloadAllLoadedObjects)
        {
            ResourceLoader loader;
            if (mLoaders.TryGetValue(bundleName, out loader))
            {
                loader.Unload(unloadAllLoadedObjects);
                mLoaders.Remove(bundleName);
            }
        }

        /// <summary>Unloads the bundles that nothing loaded or retrieved since the last sweep.</summary>
        public void UnloadUntouchedResources(bool unloadAllLoadedObjects)
        {
            foreach (string name in new List<string>(mLoaders.Keys))
            {
                if (!mLoaders[name].Touch(false))
                {
                    Unload(name, unloadAllLoadedObjects);
                }
            }
        }

        internal void AddListener(ResourceLoadingListener listener)
        {
            mListeners.Add(listener);
        }

        internal void RemoveListener(ResourceLoadingListener listener)
        {
            mListeners.Remove(listener);
        }
    }
}
