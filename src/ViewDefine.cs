/// <summary>
/// These are view ids, and each name is also the view's child name under the UI root.
/// </summary>
public class ViewDefine
{
    public enum ViewID
    {
        LoginPanel,
        HallPanel,
        GmEventPanel,
        HandBookPanel,
        CardInfoPanel,
    }
}
