using System;
using UnityEngine;

public class UIMgr
{
    public static readonly UIMgr Inst = new UIMgr();

    public Transform uiRoot;

    /// <summary>
    /// The view is the child of the UI root named after the id, holding a PanelBase.
    /// </summary>
    public void OpenView(ViewDefine.ViewID id, Action onOpened = null, object[] args = null)
    {
        PanelBase view = uiRoot.Find(id.ToString()).GetComponent<PanelBase>();
        view.Open(args);
        if (onOpened != null)
        {
            onOpened();
        }
    }
}
