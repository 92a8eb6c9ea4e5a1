using UnityEngine;

/// <summary>
/// The start, on the UI root.
/// </summary>
public class GameMain : MonoBehaviour
{
    void Start()
    {
        UIMgr.Inst.uiRoot = transform;
        GuideManager.Inst.Init();
        UIMgr.Inst.OpenView(ViewDefine.ViewID.LoginPanel);
    }
}
