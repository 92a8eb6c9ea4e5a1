/*
 * Wrap modes have fixed values, and MirroredRepeat is zero, so it is the default.
 */
namespace Spine
{
    public enum TextureWrap
    {
        MirroredRepeat = 0,
        ClampToEdge = 1,
        Repeat = 2,
    }
}
