using System;
using UnityEngine;


/// <summary>
/// A simple 2D particle system which makes for very simple fires, smoke, dust and so on.
/// </summary>
public class BitParticles : BitControl
{
    /// <summary>
    /// A structure holding a whole bunch of parameters which jointly define what the particle system does.
    /// </summary>
    [Serializable]
    public class Info
    {
        /// <summary>
        /// Radius of the disc around Position in which particles are born.
        /// </summary>
        public float radius;
        /// <summary>
        /// Acceleration along each particle's current direction of motion.
        /// </summary>
        public float radialAcceleration;

        // Timing params
        public float systemLifetime = 1.0f; // How long should the system run for? Irrelevant if 'continuous' is set to true.
        public bool continuous = true; // Should the system keep running continuously?
        public float emissionRate = 20.0f; // How many particles should be emitted per second?
        public float minParticleLifetime = 3.0f; // Minimum lifetime of an emitted particle.
        public float maxParticleLifetime = 5.0f; // Maximum lifetime.

        // Aspect ratio params
        public float minAspectRatio = 1.0f; // Minimum aspect ratio; should be >= 1.0f. 1.0f is square.
        public float maxAspectRatio = 1.0f; // Maximum aspect ratio.

        // General params
        public float minParticleSize = 5.0f; // Minimum particle size.
        public float maxParticleSize = 8.0f; // Maximum particle size.

        // Motion params
        public Vector2 direction = new Vector2(1.0f, 0.0f); // Direction of initial velocity.
        public float minSpeed = 40.0f; // Minimum initial speed.
        public float maxSpeed = 70.0f; // Maximum initial speed.
        public float spread = 0.05f; // Amount of spread around the direction (in turns); 0 <= spread <= 1
        public Vector2 gravity = new Vector2(0.0f, 0.0f); // A constant acceleration, if you need it.
        public float tangentAcceleration = 40.0f; // Acceleration in the direction of perpendicular to the velocity.

        // Shrinking params
        public bool shrinking = true; // Should particles shrink over their lifecycle? (If not, they'll stay their initial size.)
        public float targetShrinkPercentage = 0.1f; // If shrinking, what percentage of their initial size should they end up with?

        // Spinning params
        public bool spinning = true; // Should particles spin?
        public float spinSpeed = 1000.0f; // If spinning, what's the maximum speed in degrees/second? Actual speeds will be randomly selected between [-max..max] degrees/second.

        // Fading params
        public bool fading = true; // Should particles fade out?
        public float targetAlpha = 0.1f; // At what alpha value should they end their life?

        public Color startColor = new Color(1.0f, 1.0f, 1.0f, 1.0f); // Color at birth
        public Color endColor = new Color(1.0f, 1.0f, 1.0f, 1.0f); // Color at end of life
        public Texture2D texture; // Particle texture
    }

    // *** Base class overrides

    public override GUIStyle DefaultStyle
    {
        get { return UnityEngine.GUI.skin.label; }
    }


    // *** Class fields

    [SerializeField]
    public Info mParameters; // A Particle System parameter block

    // System-level stuff
    float mSystemAge; // Current age of system
    int mMaxNumParticles; // How many particles can this beast hold at most (all allocated up front)?
    int mNumParticles; // How many ARE there, really?
    float mRemains; // Remainder particles from the previous pass: We might not emit enough particles if the system is slow.
    bool mStopped; // Is the particle system supposed to be running?
    Particle[] mParticles;

    // *** Properties

    public float SystemAge
    {
        get { return mSystemAge; }
    }

    public int NumParticles
    {
        get { return mNumParticles; }
    }

    public bool Stopped
    {
        get { return mStopped; }
        set { mStopped = value; }
    }

    // *** Drawing code

    public override void DrawBefore(Rect effectiveArea)
    {


    }

    public override void DrawAfter()
    {
    }

    /// <summary>
    /// Drawn only on Repaint. Slots with negative age are dead.
    /// </summary>
    protected override void DoDraw()
    {

        Matrix4x4 noRotation = Matrix4x4.identity;
        if (Event.current.type == EventType.Repaint)
        {

            for (int i = 0; i < mMaxNumParticles; i++)
            {
                Particle p = mParticles[i];

                if (p.age < 0)
                {
                    // Dead particle, skip.
                    continue;
                }

                // ScaleAroundPivot and RotateAroundPivot multiply into GUI.matrix. It is reset for
                // each particle so transforms do not pile up.
                GUI.matrix = noRotation;
                GUIUtility.ScaleAroundPivot(p.scale, p.position);
                GUIUtility.RotateAroundPivot(p.spin, p.position);

                GUI.color = p.color;
                Rect r = new Rect(p.position.x - p.size * 0.5f, p.position.y - p.size * 0.5f, p.size, p.size);
                GUI.DrawTexture(r, mParameters.texture);


            }
        }
    }

    public override void OnDrawGizmos()
    {
        OnDrawGizmos(SelectedInEditor ? Color.yellow : Color.magenta);
    }

    // *** MonoBehaviour code

    public override void Start()
    {
        // If the system has no parameter block, give it the default one.
        if (mParameters == null)
        {
            mParameters = new Info();
        }

        // Determine upper bound for particle count.
        // Time to death of the last particle is *at most* life time of system + life time of a particle, so total lifetime of the system is that, roughly.
        // Multiplying by emission rate gives an upper bound for the count.
        // (This is a gross exaggeration, but doesn't hurt anything. All the particles are pre-allocated at system creation time, so this simplifies several loops overall.)
        mMaxNumParticles = (int)(mParameters.maxParticleLifetime * mParameters.emissionRate) + 1;

        // Force allocation of the particle array.
        mParticles = new Particle[mMaxNumParticles];
        // The capacity above is the most particles alive at once at a steady rate, plus one; the
        // defaults give 5 * 20 + 1 = 101. Nothing resizes the array later, so Emit simply stops
        // when every slot is busy.
        for (int i = 0; i < mMaxNumParticles; i++)
        {
            mParticles[i] = new Particle();

            // Mark the system as being fully dead initially by marking all particles as dead. Not a particularly useful step for this application, but needed for the general case (when the system is used to repeatedly restart.)
            mParticles[i].age = -1.0f;
        }

        // This value counts down only for non-continuous systems; for continuous ones it is never
        // read.
        mSystemAge = mParameters.continuous ? 1.0f : mParameters.systemLifetime;
        mRemains = 0.0f;
        mStopped = false;
    }

    void Update()
    {
        float timeslice = Time.deltaTime;

        // Limit the length of the time slice to something reasonable; this prevents us from going TOO crazy when the system hangs or takes too long somewhere along the way.
        timeslice = timeslice > 0.031f ? 0.031f : timeslice;

        // Existing particles move before new ones are emitted, so newborn particles start this
        // frame unmoved.
        UpdateParticles(timeslice);

        if (!mParameters.continuous)
        {
            mSystemAge -= timeslice;
            if (mSystemAge < 0.0f)
            {
                mStopped = true;
            }
        }
        if (!mStopped)
        {
            Emit(timeslice);
        }

    }

    public void SetParameters(Info parameters)
    {
        mParameters = parameters;
    }

    void Emit(float timeslice)
    {
        // The fractional part carries to the next frame. At 20 per second and 0.016 s frames, 0.32
        // accrues each frame, so one particle appears on the fourth frame and 0.28 carries over.
        float numF = mParameters.emissionRate * timeslice + mRemains;
        int num = (int)numF;
        mRemains = numF - num;
        // Each search resumes past the last slot filled, so one frame never scans the same busy
        // slots twice.
        int slot = 0;

        for (uint i = 0; i < num; i++)
        {
            slot = FindNextEmptySlot(slot);
            if (slot < 0)
            {
                // No more room.
                break;
            }
            Particle particle = mParticles[slot];

            float angle = UnityEngine.Random.Range(0.0f, 2 * Mathf.PI);
            // Two uniform draws summed and folded back into [0, 1] give a density of 2r. That
            // spreads births evenly over the disc's area rather than crowding the centre.
            float r = UnityEngine.Random.Range(0.0f, 1.0f) + UnityEngine.Random.Range(0.0f, 1.0f);
            r = r > 1.0f ? 2.0f - r : r;

            particle.position = new Vector2(Position.x + r * mParameters.radius * Mathf.Sin(angle), Position.y + r * mParameters.radius * Mathf.Cos(angle));
            particle.color = mParameters.startColor;

            // Aspect ratio...
            float ratio = UnityEngine.Random.Range(mParameters.minAspectRatio, mParameters.maxAspectRatio);
            // A ratio below 1 stretches the height and a ratio above 1 stretches the width; the
            // other axis goes back to 1, since the slot may hold a dead particle's scale.
            if (ratio < 1.0f)
            {
                // Width is shorter; extend the height to compensate.
                particle.scale.x = 1.0f;
                particle.scale.y = 1.0f / ratio;
            }
            else
            {
                // Height is shortest; extend the width to compensate.
                particle.scale.x = ratio;
                particle.scale.y = 1.0f;
            }

            particle.velocity = RandomVelocity2D(mParameters.direction, mParameters.spread, mParameters.minSpeed, mParameters.maxSpeed);
            // Age starts at the lifetime and counts down to zero. lifeFactor in AdvanceParticle
            // therefore runs from 1 at birth to 0 at death.
            particle.lifetime = particle.age = UnityEngine.Random.Range(mParameters.minParticleLifetime, mParameters.maxParticleLifetime);
            particle.originalSize = particle.size = UnityEngine.Random.Range(mParameters.minParticleSize, mParameters.maxParticleSize);

            // Only the starting angle is random; every particle then turns at the same spinSpeed.
            particle.spin = mParameters.spinning ? UnityEngine.Random.Range(0.0f, 360.0f) : 0.0f;

            // Fading...
            particle.alpha = 1.0f;

            slot++;

        }
    }

    void UpdateParticles(float timeslice)
    {
        // Every slot is advanced, dead ones included. Those with age >= 0 are counted as alive.
        mNumParticles = mMaxNumParticles;
        for (int i = 0; i < mMaxNumParticles; i++)
        {
            Particle p = mParticles[i];

            AdvanceParticle(timeslice, p);

            if (p.age < 0.0f)
            {
                // Particle is dead now.
                mNumParticles--;
            }
        }
    }

    void AdvanceParticle(float timeslice, Particle p)
    {
        // Apply acceleration onto velocity.
        Vector2 acceleration = new Vector2(mParameters.gravity.x, mParameters.gravity.y);

        // A zero velocity normalizes to a zero vector, which removes the radial and tangent terms.
        Vector2 unitVelocity = p.velocity.normalized;
        Vector2 tangent = new Vector2(-unitVelocity.y, unitVelocity.x);

        acceleration += unitVelocity * mParameters.radialAcceleration;
        acceleration += tangent * mParameters.tangentAcceleration;

        // Apply velocity onto position.
        p.position += timeslice * p.velocity + 0.5f * acceleration * timeslice * timeslice;
        // Position uses the old velocity plus half the acceleration times timeslice squared; the
        // velocity is updated afterwards.
        p.velocity += acceleration * timeslice;

        if (mParameters.spinning)
        {
            // Apply spinning...
            p.spin += mParameters.spinSpeed * timeslice;

            // Stay within -360 .. +360 range.
            if (p.spin > 360.0f)
            {
                p.spin -= 360.0f;
            }
        }

        // lifeFactor goes from 1 to 0, so each Lerp below starts at the birth value and ends at
        // the target. Shrinking with 0.1 ends at a tenth of originalSize.
        float lifeFactor = p.age / p.lifetime;

        // Interpolate size...
        if (mParameters.shrinking)
        {
            p.size = Mathf.Lerp(mParameters.targetShrinkPercentage * p.originalSize, p.originalSize, lifeFactor);
        }

        // Interpolate alpha...
        if (mParameters.fading)
        {
            // The colour alpha below is multiplied by this, so fading and the colour's own alpha
            // combine.
            p.alpha = Mathf.Lerp(mParameters.targetAlpha, 1.0f, lifeFactor);
        }

        // Interpolate color...
        p.color = new Color(Mathf.Lerp(mParameters.endColor.r, mParameters.startColor.r, lifeFactor), Mathf.Lerp(mParameters.endColor.g, mParameters.startColor.g, lifeFactor), Mathf.Lerp(mParameters.endColor.b, mParameters.startColor.b, lifeFactor), Mathf.Lerp(mParameters.endColor.a, mParameters.startColor.a, lifeFactor) * p.alpha);




        // Advance age.
        p.age -= timeslice;
    }

    Vector2 RandomVelocity2D(Vector2 dir, float spread, float speedMin, float speedMax)
    {
        dir.Normalize();

        // Vary direction (in turns)...
        float angle = UnityEngine.Random.Range(-spread, spread) * Mathf.PI;

        // Fast rotation algorithm for 2D vectors...
        float sina = Mathf.Sin(angle);
        // The angle is spread times PI radians, so the default 0.05 varies direction by up to ±9
        // degrees, and a spread of 1 covers the full circle.
        float cosa = Mathf.Cos(angle);

        // Rotates dir by -angle; since the angle is symmetric about zero, the sign does not
        // matter.
        Vector2 rotatedDir = new Vector2(dir.x * cosa + dir.y * sina, dir.y * cosa - dir.x * sina);

        rotatedDir *= UnityEngine.Random.Range(speedMin, speedMax);

        return rotatedDir;
    }

    int FindNextEmptySlot(int startSlot)
    {
        int i = startSlot;
        // A slot is busy while its age is above 0. Slots start at -1, so all are free before the
        // first emission; -1 is returned when none are free.
        for (; i < mMaxNumParticles && mParticles[i].age > 0.0f; i++) ;

        if (i >= mMaxNumParticles)
        {
            // No new slots found!
            i = -1;
        }

        return i;
    }

    #region Inner Classes

    class Particle
    {
        public Vector2 position = new Vector2(0.0f, 0.0f);
        public Vector2 velocity = new Vector2(0.0f, 0.0f);
        public float age, lifetime, alpha = 1.0f, size, originalSize, spin;
        public Vector2 scale = new Vector2(1.0f, 1.0f);
        public Color color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    };

    #endregion
}
