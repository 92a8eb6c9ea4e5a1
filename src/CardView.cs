using System;
using UnityEngine;

public class CardView : MonoBehaviour
{
    public CardBase cardBase;
    public UILabel nameLabel;

    public void InitData(CardBase cardBase, bool iFlag)
    {
        this.cardBase = cardBase;
        nameLabel.text = cardBase.cardTemplateItem.Name;
    }

    /// <summary>
    /// A click on the view calls back with the view.
    /// </summary>
    public void ListenerClick(Action<CardView> onClick)
    {
        UIEventListener.Get(gameObject).onClick = (GameObject go) => { onClick(this); };
    }
}
