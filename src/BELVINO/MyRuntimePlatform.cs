/*
 * Base is explicitly zero, so it is this enum's default value.
 */
namespace BELVINO
{
    public enum MyRuntimePlatform
    {
        Base = 0,
        IOS,
        Android,
    }
}
