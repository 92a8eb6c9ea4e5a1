using System.Collections.Generic;

public class CardCollection
{
    public CardCollectionType collectionType;
    public List<CardBase> CardList = new List<CardBase>();

    public CardCollection(CardCollectionType collectionType)
    {
        this.collectionType = collectionType;
    }

    public void Insert(CardBase cb)
    {
        CardList.Add(cb);
    }

    public void Remove(CardBase cb)
    {
        CardList.Remove(cb);
    }

    /// <summary>
    /// Up to count distinct cards of that type (NONE: any type), drawn at random and left in the
    /// collection.
    /// </summary>
    public List<CardBase> GetRandomType(CardType ct, int count)
    {
        List<CardBase> typeList = CardList.FindAll(o => ct == CardType.NONE || o.cardType == ct);
        List<CardBase> rtList = new List<CardBase>();
        foreach (var index in Tools.GetIndexRandomNum(0, typeList.Count, System.Math.Min(count, typeList.Count)))
        {
            rtList.Add(typeList[index]);
        }
        return rtList;
    }
}
