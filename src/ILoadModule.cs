/*
 * Defines an asset loader that hands each result to a LoadedCallback as a plain object, so callers
 * cast it to the asset type they asked for.
 */
using UnityEngine;

public delegate void LoadedCallback(object obj);
public interface ILoadModule
{
    void Init(int syncCout);
    void UnInit();
    void Update(float dt);
    /// <summary>
    /// The async flag defaults to true for every loader here. LoadScene has no async flag.
    /// </summary>
    void LoadPrefab(string strPath, LoadedCallback onLoaded, bool async = true);
    void LoadMusic(string name, LoadedCallback onLoaded, bool async = true);
    void LoadFont(string name, LoadedCallback onLoaded, bool async = true, bool inBundle = false);
    void LoadTexture(string strPath, LoadedCallback onLoaded,  bool async = true);
    void LoadMaterial(string strPath, LoadedCallback onLoaded,  bool async = true);
    void LoadTextAsset(string strPath, LoadedCallback onLoaded,  bool async = true);

    void LoadScene(string name, string scenePath, bool isAdditive, LoadedCallback onLoaded);
}
