using System;
using UnityEngine;

/// <summary>
/// Handlers receive the renderer being updated, so one handler can serve several skeletons.
/// </summary>
public delegate void UpdateBonesDelegate(SkeletonRenderer skeletonRenderer);
/// <summary>
/// The three events fire in the order listed: local, world, then complete.
/// </summary>
public interface ISkeletonAnimation
{
    /// <summary>
    /// OnUpdateLocal is Called before world space values of bones are resolved (ApplyTransform). You may update the Skeleton's .x, .y, and bone local transform here.</summary>
    event UpdateBonesDelegate UpdateLocal;

    /// <summary>
    /// OnUpdateWorld is called after local space values of bones are resolved.</summary>
    event UpdateBonesDelegate UpdateWorld;

    /// <summary>
    /// OnUpdateComplete is called at the end of Racalculating the Vertex Buffer.</summary>
    event UpdateBonesDelegate UpdateComplete;

    void LateUpdate();
}
