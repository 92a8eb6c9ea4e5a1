/*
 * Shows one card for sale in a shop slot and handles buying it. CreatBack must run before
 * InitData, because InitData picks between the two card views that CreatBack stores, and Refresh
 * then shows or hides parts of the slot. Start wires the buy button. A purchase checks gold,
 * deducts the price, broadcasts a fly-card effect, records the card and then broadcasts
 * ShopPanel_ShowItem.
 */
using UnityEngine;

public class ShopItem : MonoBehaviour
{
    public CardView cardView;
    public CardView cardViewOc;
    public GameObject buyBtn;
    public UILabel priceLabel;
    public GameObject priceGo;
    public GameObject saleOut;
    public GameObject cardBg;

    CardBase cardBase;
    bool iHas;

    CardView nowCardView;

    void Start()
    {
        UIEventListener.Get(buyBtn).onClick = ClickBuyBtn;
    }

    /// <summary>
    /// Both views open the same card info panel when clicked.
    /// </summary>
    public void CreatBack(CardView tCardView, CardView tCardViewOc)
    {
        cardView = tCardView;
        cardView.ListenerClick(ShowBigCardInfo);
        cardViewOc = tCardViewOc;
        cardViewOc.ListenerClick(ShowBigCardInfo);
    }

    public void InitData(CardBase cardBase, bool iHas)
    {
        this.cardBase = cardBase;
        // OC cards use the separate cardViewOc, and the other view is hidden so only one shows.
        if (cardBase.cardType == CardType.OC)
        {
            nowCardView = cardViewOc;
            cardView.gameObject.SetActive(false);
            cardViewOc.gameObject.SetActive(true);
            cardViewOc.InitData(cardBase, false);
        }
        else
        {
            nowCardView = cardView;
            cardView.gameObject.SetActive(true);
            cardViewOc.gameObject.SetActive(false);
            cardView.InitData(cardBase, false);
        }
        this.iHas = iHas;
        priceLabel.text = cardBase.cardTemplateItem.Price.ToString();

        
        Refresh();
    }

    /// <summary>
    /// When iHas is true the card and price show; when false, cardBg and saleOut show instead.
    /// </summary>
    void Refresh()
    {
        nowCardView.gameObject.SetActive(iHas);
        cardBg.SetActive(!iHas);
        priceGo.SetActive(iHas);
        saleOut.SetActive(!iHas);
    }

    void ClickBuyBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.Click);
        int tPrice = cardBase.cardTemplateItem.Price;
        // Gold equal to the price is enough: 100 gold buys a 100-price card and leaves 0.
        if (UserMgr.Inst.gameRole.Gold < tPrice)
        {
            EventCenter.Broadcast(EventCenterType.HighestPanel_ShowTips, "金币不足！");
            return;
        }
        UserMgr.Inst.gameRole.Gold -= tPrice;
        // The view's position and scale are passed before BuyShopCard and the ShopPanel_ShowItem
        // broadcast run.
        EventCenter.Broadcast(EventCenterType.HighestPanel_FlyCard, cardBase, nowCardView.transform.position, nowCardView.transform.localScale);
        UserMgr.Inst.gameRole.BuyShopCard(cardBase);
        EventCenter.Broadcast(EventCenterType.ShopPanel_ShowItem);
    }

    void ShowBigCardInfo(CardView cv)
    {
        UIMgr.Inst.OpenView(ViewDefine.ViewID.CardInfoPanel, null, new object[] { cv.cardBase, null, null });
    }
}
