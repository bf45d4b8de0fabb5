namespace TH
{
    /// <summary>
    /// The hints the player has seen: bit (1 << type) of the flags is set once that hint is done.
    /// </summary>
    public class Hint
    {
        protected uint mFlags;

        public void SetFlags(uint flags)
        {
            mFlags = flags;
        }

        /// <summary>
        /// The lowest pending hint from HT_TECHTREE up, else HT_INVALID.
        /// </summary>
        public HintType CalculateHintType()
        {
            for (HintType type = HintType.HT_TECHTREE; type < HintType.HT_COUNT; ++type)
            {
                if ((mFlags & (1u << (int)type)) == 0)
                {
                    return type;
                }
            }
            return HintType.HT_INVALID;
        }
    }
}
