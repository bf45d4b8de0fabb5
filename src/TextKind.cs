/// <summary>
/// TextKind
/// </summary>
public enum TextKind
{
    /// <summary>
    /// NONE is zero, so a default TextKind reads as NONE.
    /// </summary>
    NONE = 0,
    STATIC_TEXT = 1,
    DYNAMIC_TEXT = 2,
    IGNORE = 3,
    FLOAT = 4,
    INT = 5
}
