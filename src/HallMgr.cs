/// <summary>
/// Plain hall state with no logic; Program stores the shop's card type in gateEventValue.
/// </summary>
public class HallMgr
{
    public int gateEventValue;
    public int lastGate;
    public int lastChapter;
    public int lastEventIndex;
    public bool chapterOver;
}
