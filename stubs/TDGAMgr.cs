// Stand-in for the analytics service: an event is written to the log and sent nowhere.
using UnityEngine;

public class TDGAMgr
{
    public static readonly TDGAMgr Inst = new TDGAMgr();

    public void GateEvent()
    {
        Debug.Log("TDGA: GateEvent");
    }
}
