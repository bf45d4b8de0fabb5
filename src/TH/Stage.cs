namespace TH
{
    /// <summary>
    /// One stage of the game (login, hall). Game enters it, updates it every frame and leaves it
    /// when the next stage takes over.
    /// </summary>
    public abstract class Stage
    {
        public abstract void Enter();

        public abstract void Leave();

        public abstract void Update(float deltaTime);

        public virtual void FrameEnded(float deltaTime)
        {
        }
    }
}
