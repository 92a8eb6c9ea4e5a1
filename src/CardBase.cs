/// <summary>
/// A card instance: tid picks its row in the card table, and the row's CardType is copied at
/// construction. A tid with no row throws KeyNotFoundException.
/// </summary>
public class CardBase
{
    public int tid;
    public int sid;
    public CardTemplateItem cardTemplateItem;
    public CardType cardType;

    public CardBase(int tid, int sid)
    {
        this.tid = tid;
        this.sid = sid;
        cardTemplateItem = TemplateData.Instance.cardTemplate.m_templateItems[tid];
        cardType = cardTemplateItem.CardType;
    }
}
