/*
 * Loads the texture synchronously from Resources and passes it, or null when it is missing, to
 * onLoaded.
 */
using UnityEngine;

public class ResMgr
{
    public static readonly ResMgr Inst = new ResMgr();

    public void LoadTexture(string strPath, LoadedCallback onLoaded, bool async = true)
    {
        onLoaded(Resources.Load<Texture2D>(strPath));
    }
}
