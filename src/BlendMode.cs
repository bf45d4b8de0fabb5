/// <summary>
/// BlendMode
/// </summary>
public enum BlendMode
{
    /// <summary>
    /// There are no explicit values, so the order sets the numbers from zero. Reordering changes
    /// them.
    /// </summary>
    Copy,
    Multiply,
    MultiplyDouble,
    Add,
    AddSmoooth,
    Blend
}
