using UnityEngine;

public class GuideManager
{
    public static readonly GuideManager Inst = new GuideManager();

    public bool isGuide;

    /// <summary>
    /// The tutorial runs until "overGuide" is saved.
    /// </summary>
    public void Init()
    {
        isGuide = !PlayerPrefs.HasKey("overGuide");
    }
}
