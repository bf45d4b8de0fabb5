// Stand-in for the Unity engine: animations, particle systems and materials. Nothing is drawn;
// each keeps the state that the game sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    /// <summary>A clip's state. Missing art is a blank placeholder clip of one second.</summary>
    public sealed class AnimationState
    {
        internal bool mPlaying;
        internal float mEnd;

        public float length = 1f;
        public WrapMode wrapMode = WrapMode.Default;
    }

    /// <summary>
    /// Plays clips by name, each on its own, for its length by Time.time (a looping clip until it
    /// is stopped).
    /// </summary>
    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!mStates.TryGetValue(name, out state))
                {
                    state = new AnimationState();
                    mStates[name] = state;
                }
                return state;
            }
        }

        public bool Play(string name)
        {
            AnimationState state = this[name];
            state.mPlaying = true;
            state.mEnd = Time.time + state.length;
            return true;
        }

        public void Stop(string name)
        {
            this[name].mPlaying = false;
        }

        public bool IsPlaying(string name)
        {
            AnimationState state = this[name];
            return state.mPlaying && (state.wrapMode == WrapMode.Loop || Time.time < state.mEnd);
        }
    }

    public sealed class ParticleSystem : Component
    {
        private bool mEnableEmission = true;

        public bool enableEmission { get { return mEnableEmission; } set { mEnableEmission = value; } }
    }

    public class Material : Object
    {
        internal Renderer mOwner;
        private Color mColor = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            mColor = source.mColor;
        }

        public Color color { get { return mColor; } set { mColor = value; } }

        /// <summary>
        /// The renderer's own material, as Unity's Renderer.material: made on first use, and
        /// copied once for a renderer cloned by Instantiate.
        /// </summary>
        internal static Material Of(Renderer renderer)
        {
            Material m = renderer.mMaterial;
            if (ReferenceEquals(m, null) || !ReferenceEquals(m.mOwner, renderer))
            {
                m = ReferenceEquals(m, null) ? new Material() : new Material(m);
                m.mOwner = renderer;
                renderer.mMaterial = m;
            }
            return m;
        }
    }
}
