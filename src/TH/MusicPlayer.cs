using UnityEngine;

namespace TH
{
    /// <summary>
    /// Plays the background music on an AudioSource of its own game object, "MusicPlayer". Play
    /// loads the MusicData row's bundle; the clip starts in the first Update that finds the bundle
    /// ready.
    /// </summary>
    public class MusicPlayer : MonoBehaviour
    {
        private static MusicPlayer sInstance;

        protected AudioSource mAudioSource;
        protected MusicData mPending;
        protected ResourceLoader mLoader;

        public static MusicPlayer Instance
        {
            get
            {
                if (sInstance == null)
                {
                    GameObject gameObject = new GameObject("MusicPlayer");
                    DontDestroyOnLoad(gameObject);
                    sInstance = gameObject.AddComponent<MusicPlayer>();
                    sInstance.mAudioSource = gameObject.AddComponent<AudioSource>();
                }
                return sInstance;
            }
        }

        /// <summary>Stops the music playing and plays the music of that kind; a kind with no row stops only.</summary>
        public void Play(uint kind)
        {
            Stop();
            mPending = MusicDataManager.Instance.GetData(kind);
            if (mPending != null)
            {
                mLoader = ResourceManager.Instance.Load(mPending.mFilename);
                Update();
            }
        }

        public void Stop()
        {
            mPending = null;
            mAudioSource.Stop();
        }

        protected void Update()
        {
            if (mPending == null || !mLoader.IsDone())
            {
                return;
            }
            AssetBundle bundle = mLoader.GetDataStream();
            mAudioSource.clip = bundle != null ? (AudioClip)bundle.Load(mPending.mResourceName, typeof(AudioClip)) : null;
            mAudioSource.Play();
            mPending = null;
        }
    }
}
