/// <summary>
/// These are the keys EventCenter stores listeners under; a broadcast reaches only the listeners
/// added with the same value.
/// </summary>
public enum EventCenterType
{
    RefreshHp,
    RefreshPow,
    RefreshCardCount,
    RefreshGold,
    RefreshLevel,
    RefreshGate,
    RefreshGateEventDex,
    RefreshBlood,
    HallPanel_RefreshGateMap,
    OcTalentView_Refresh,
    LoadPanel_ShowWhirl,
    HighestPanel_ShowTips,
    HighestPanel_FlyCard,
    ShopPanel_ShowItem,
}
