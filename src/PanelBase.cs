using UnityEngine;

public class PanelBase : MonoBehaviour
{
    /// <summary>
    /// Shows the panel, then hands the args to OnRefreshView.
    /// </summary>
    public void Open(params object[] args)
    {
        gameObject.SetActive(true);
        OnRefreshView(args);
    }

    protected virtual void OnRefreshView(params object[] args)
    {
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
