using System.Collections.Generic;

namespace TH
{
    /// <summary>
    /// Watches a batch of bundle loads: its sources are the loads made between BeginSources and
    /// EndSources, until ClearSources.
    /// </summary>
    public class ResourceLoadingListener
    {
        protected List<ResourceLoader> mSources = new List<ResourceLoader>();

        public ResourceLoadingListener()
        {
        }

        public void BeginSources()
        {
            ResourceManager.Instance.AddListener(this);
        }

        public void EndSources()
        {
            ResourceManager.Instance.RemoveListener(this);
        }

        public void ClearSources()
        {
            mSources.Clear();
        }

        internal void AddSource(ResourceLoader loader)
        {
            if (!mSources.Contains(loader))
            {
                mSources.Add(loader);
            }
        }

        /// <summary>True when every source is done; so also with no sources.</summary>
        public bool IsCompleted()
        {
            foreach (ResourceLoader loader in mSources)
            {
                if (!loader.IsDone())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The mean progress of the sources, from 0 to 1; 1 with no sources.</summary>
        public float GetProgress()
        {
            if (mSources.Count == 0)
            {
                return 1f;
            }
            float sum = 0f;
            foreach (ResourceLoader loader in mSources)
            {
                sum += loader.GetProgress();
            }
            return sum / mSources.Count;
        }
    }
}
