/*
 * Tests the shop offer widget: each test resets the game role, builds a shop of one card type and
 * takes its first item, then drives it with broadcasts and simulated clicks. Two static listeners
 * record card flights and tip messages so the assertions can check what a purchase broadcast.
 * OpenShop clears both lists, so each test sees only the events raised after it is called.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopItemTests
{
    /// <summary>
    /// Each entry holds the card, position and scale in that order, matching the indexes the buy
    /// test reads.
    /// </summary>
    static List<object[]> flights = new List<object[]>();
    static List<string> tips = new List<string>();

    /// <summary>
    /// Listeners are registered once for the type, so both lists are shared by every test and must
    /// be cleared per test.
    /// </summary>
    static ShopItemTests()
    {
        EventCenter.AddListener<CardBase, Vector3, Vector3>(EventCenterType.HighestPanel_FlyCard, (CardBase card, Vector3 position, Vector3 scale) => { flights.Add(new object[] { card, position, scale }); });
        EventCenter.AddListener<string>(EventCenterType.HighestPanel_ShowTips, (string tip) => { tips.Add(tip); });
    }

    /// <summary>
    /// Keeps the arguments of its last refresh so a test can see what the card info panel was
    /// given.
    /// </summary>
    class RecordingPanel : PanelBase
    {
        public object[] args;

        protected override void OnRefreshView(params object[] args)
        {
            this.args = args;
        }
    }

    static ShopItem OpenShop(CardType type)
    {
        GameRoleTests.Fresh();
        flights.Clear();
        tips.Clear();
        // Only the first offer is returned; the clicks on "buy0" and "card0" in the tests act on
        // this item.
        return Program.BuildShop((int)type)[0];
    }

    [Fact]
    public void AnOfferShowsItsCardAndPriceOrTheSoldMark()
    {
        ShopItem item = OpenShop(CardType.OC);
        Assert.True(item.cardViewOc.gameObject.activeSelf);
        Assert.False(item.cardView.gameObject.activeSelf);
        CardBase card = item.cardViewOc.cardBase;
        Assert.Equal(card.cardTemplateItem.Name, item.cardViewOc.nameLabel.text);
        Assert.Equal(card.cardTemplateItem.Price.ToString(), item.priceLabel.text);
        Assert.True(item.priceGo.activeSelf);
        Assert.False(item.saleOut.activeSelf || item.cardBg.activeSelf);

        item = OpenShop(CardType.Normal);
        Assert.True(item.cardView.gameObject.activeSelf);
        Assert.False(item.cardViewOc.gameObject.activeSelf);
        // Flagging the card false and rebroadcasting makes the item redraw as sold, the same state
        // a purchase leaves.
        UserMgr.Inst.gameRole.shopCardBaseDic[item.cardView.cardBase] = false;
        EventCenter.Broadcast(EventCenterType.ShopPanel_ShowItem);
        Assert.False(item.cardView.gameObject.activeSelf || item.priceGo.activeSelf);
        Assert.True(item.saleOut.activeSelf && item.cardBg.activeSelf);
    }

    [Fact]
    public void BuyingNeedsGoldUpToThePrice()
    {
        ShopItem item = OpenShop(CardType.Normal);
        GameRole role = UserMgr.Inst.gameRole;
        CardBase card = item.cardView.cardBase;
        int price = card.cardTemplateItem.Price;
        // One gold short: the click must be refused with a tip and leave gold, the offer flag and
        // flights unchanged.
        role.Gold = price - 1;
        Program.Click("buy0");
        Assert.Equal(new[] { "金币不足！" }, tips);
        Assert.Equal(price - 1, role.Gold);
        Assert.True(role.shopCardBaseDic[card]);
        Assert.Empty(flights);

        role.Gold = price;
        // Set so the fly event can be checked to carry the card view's local position and scale.
        item.cardView.transform.localPosition = new Vector3(5f, 6f, 0f);
        item.cardView.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
        Program.Click("buy0");
        Assert.Equal(0, role.Gold);
        object[] flight = Assert.Single(flights);
        Assert.Same(card, flight[0]);
        Assert.Equal(new Vector3(5f, 6f, 0f), flight[1]);
        Assert.Equal(new Vector3(0.6f, 0.6f, 1f), flight[2]);
        Assert.False(role.shopCardBaseDic[card]);
        Assert.Contains(card, role.bagCards.CardList);
        Assert.Contains(card, role.getedCards.CardList);
        Assert.True(item.saleOut.activeSelf);
    }

    [Fact]
    public void ClickingTheCardOpensItsInfo()
    {
        ShopItem item = OpenShop(CardType.Normal);
        GameObject view = UIMgr.Inst.uiRoot.Find("CardInfoPanel").gameObject;
        // The panel's own component is replaced by the recorder so the refresh arguments from the
        // click can be read.
        Object.Destroy(view.GetComponent<PanelBase>());
        RecordingPanel panel = view.AddComponent<RecordingPanel>();
        Program.Click("card0");
        Assert.True(view.activeSelf);
        Assert.Same(item.cardView.cardBase, panel.args[0]);
    }
}
