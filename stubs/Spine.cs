// Stand-in for the Spine runtime: these types are only named in the project's signatures.
namespace Spine
{
    public class Skeleton
    {
    }

    public class AtlasPage
    {
    }

    public class Event
    {
    }
}

public class SkeletonRenderer : UnityEngine.MonoBehaviour
{
}
