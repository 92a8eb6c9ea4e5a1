using UnityEngine;

/// <summary>
/// One role on the role select screen.
/// </summary>
public class LoginItem : MonoBehaviour
{
    public int tid;
    public int chapter;
    public bool iOpen;
    public GameObject lightObj;

    /// <summary>
    /// chapter is the saved story's chapter when the saved story is this role's, else 1.
    /// </summary>
    public void InitData(int tid)
    {
        this.tid = tid;
        iOpen = TemplateData.Instance.roleTemplate.m_templateItems[tid].IsOpen;
        chapter = PlayerPrefs.GetInt("tid") == tid ? PlayerPrefs.GetInt("chapter", 1) : 1;
    }

    public void ShowLight(bool show)
    {
        lightObj.SetActive(show);
    }
}
