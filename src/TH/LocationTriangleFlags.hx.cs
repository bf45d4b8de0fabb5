/*
 * Terrain triangle flags are powers of two, so they can be combined.
 */
namespace TH
{
    public enum LocationTriangleFlags
    {
        LTF_NONE        = 0,
        LTF_BLOCK       = 1,
        LTF_MUD         = 2,
        LTF_WATER       = 4
    }
}
