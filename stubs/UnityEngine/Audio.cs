// Stand-in for the Unity engine: audio clips and sources. Nothing is heard; a source only keeps
// whether it plays.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        private bool mPlaying;

        public AudioClip clip { get; set; }

        public bool isPlaying { get { return mPlaying; } }

        /// <summary>Plays the clip; without a clip nothing plays.</summary>
        public void Play()
        {
            mPlaying = clip != null;
        }

        public void Stop()
        {
            mPlaying = false;
        }
    }
}
