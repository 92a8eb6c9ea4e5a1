/*
 * Exercises GameRole through UserMgr.Inst, each time starting from a fresh save. The tests cover
 * the starting values read from the template tables, a resume that must rebuild every saved field,
 * and chapter and gate progression. They also cover levels, the card pool, shop, chest, bag, win
 * gold, seals, altar and items. The tests share singletons, the saved preferences and two static
 * event counters, so the assembly turns off parallel test runs.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameRoleTests
{
    /// <summary>
    /// Fed by listeners that the static constructor adds once for the whole run; a test zeroes a
    /// counter just before the calls it measures, since earlier tests raise these events too.
    /// </summary>
    static int gateRefreshes;
    static int mapRefreshes;

    static GameRoleTests()
    {
        EventCenter.AddListener(EventCenterType.RefreshGate, () => { gateRefreshes++; });
        EventCenter.AddListener(EventCenterType.HallPanel_RefreshGateMap, () => { mapRefreshes++; });
    }

    /// <summary>
    /// Nothing saved, no story and a new hall, as on a first start.
    /// </summary>
    internal static void Fresh()
    {
        // Clearing the preferences first means a later InitData finds no saved story;
        // LoginPanelTests uses this as well.
        PlayerPrefs.DeleteAll();
        UserMgr.Inst.gameRole = null;
        UserMgr.Inst.hallMgr = new HallMgr();
    }

    static GameRole NewStory(int tid = 1)
    {
        Fresh();
        // A nonzero role id starts a new story for that role, while InitData(0) rebuilds the role
        // from the saved keys, as the resume test shows.
        UserMgr.Inst.InitData(tid);
        return UserMgr.Inst.gameRole;
    }

    static List<int> Ids(CardCollection cards)
    {
        return cards.CardList.ConvertAll(o => o.cardTemplateItem.Id);
    }

    static string Offers(Dictionary<CardBase, bool> offers)
    {
        return string.Join(",", offers.Select(o => o.Key.tid + ":" + o.Value));
    }

    /// <summary>
    /// Joins every saved field into one string, lists as JSON and offers as tid:flag pairs, so one
    /// equality check compares a whole role; a field left out here goes unchecked by the resume
    /// test.
    /// </summary>
    static string Snapshot(GameRole r)
    {
        return string.Join("|", r.Tid, r.Hp, r.MaxHp, r.Pow, r.GetCardCount, r.Gold, r.Level, r.Exp, r.SaleIndex,
            r.Chapter, r.Gate, r.GateDex, r.GateEventDex, JsonMapper.ToJson(Ids(r.bagCards)), JsonMapper.ToJson(Ids(r.getedCards)),
            Offers(r.shopCardBaseDic), Offers(r.boxCardBaseDic), JsonMapper.ToJson(r.altarTalentList),
            JsonMapper.ToJson(r.ownAltarList.ConvertAll(o => o.Id)), r.SaleNum, JsonMapper.ToJson(r.turnTableList),
            r.TurnTableColor, JsonMapper.ToJson(r.TurnTableTypeList), r.CardLvUpIndex, JsonMapper.ToJson(r.winGoldList),
            JsonMapper.ToJson(r.sealList), JsonMapper.ToJson(r.itemList), r.BigBoss, r.Life);
    }

    [Fact]
    public void NewStoryStartsFromTheTables()
    {
        GameRole role = NewStory();
        TemplateData data = TemplateData.Instance;
        Assert.Equal(1, role.Level);
        Assert.Equal(data.levelTemplate.m_templateItems[1].Blood, role.Hp);
        Assert.Equal(int.Parse(data.constantTemplate.m_templateItems[1].Value), role.Gold);
        Assert.Equal(int.Parse(data.constantTemplate.m_templateItems[15].Value), role.Life);
        Assert.Equal(data.roleTemplate.m_templateItems[1].BirthCard, Ids(role.bagCards));
        Assert.Equal(data.roleTemplate.m_templateItems[1].BirthCard, Ids(role.getedCards));
        Assert.Equal(new List<int> { 10, 20, 30 }, role.winGoldList);
        Assert.Equal(new List<int> { 1, 0, 0, 2, 0, 0, 3, 0, 0 }, role.turnTableList);
        // Each of these keys must already be written once the story starts, with no other call in
        // between.
        foreach (string key in new[] { "tid", "hp", "maxHp", "pow", "getCardCount", "gold", "level", "exp", "saleIndex", "chapter",
            "gate", "gateDex", "gateEventDex", "bagCards", "getedCards", "turnTableList", "winGoldList", "sealList", "itemList", "bigBoss", "life" })
        {
            Assert.True(PlayerPrefs.HasKey(key), key);
        }
    }

    [Fact]
    public void ResumeBringsBackAllThatWasSaved()
    {
        GameRole role = NewStory();
        role.AddExp(4);
        role.Hp = 33;
        role.MaxHp = 2;
        role.Pow = 1;
        role.GetCardCount = 1;
        role.Gold = 70;
        role.SaleIndex = 1;
        role.NextEvent();
        role.NextGate();
        UserMgr.Inst.hallMgr.gateEventValue = 2;
        role.ResetShopCardBaseDic();
        role.BuyShopCard(role.shopCardBaseDic.Keys.First());
        role.ResetBoxCardBaseDic();
        role.ResetAltar();
        role.BuyAltar(3);
        role.SaleNum = 2;
        // Writing a list element cannot save anything, so SaveTurnTableList follows; every other
        // change above must save as it happens, or the reload would differ.
        role.turnTableList[1] = 4;
        role.SaveTurnTableList();
        role.TurnTableColor = 2;
        role.TurnTableTypeList = new List<int> { 1, 2 };
        role.CardLvUpIndex = 3;
        role.GetWinGold();
        role.SetNextSeal(2);
        role.ChangeItem(7, true);
        role.BigBoss = 5;
        role.Life = 2;
        string saved = Snapshot(role);

        // InitData(0) reads the role back into a new object; NotSame rules out the old role simply
        // being kept.
        UserMgr.Inst.InitData(0);
        Assert.NotSame(role, UserMgr.Inst.gameRole);
        Assert.Equal(saved, Snapshot(UserMgr.Inst.gameRole));
    }

    [Fact]
    public void EventsAndGatesMoveOnThroughTheChapters()
    {
        GameRole role = NewStory();
        mapRefreshes = 0;
        role.NextEvent();
        role.NextEvent();
        Assert.Equal(2, role.GateEventDex);
        Assert.Equal(2, mapRefreshes);
        // The third event moves the index to 3 but raises no map refresh, unlike the first two.
        role.NextEvent();
        Assert.Equal(3, role.GateEventDex);
        Assert.Equal(2, mapRefreshes);

        gateRefreshes = 0;
        role.NextGate();
        Assert.Equal(1, gateRefreshes);
        Assert.Equal(new[] { 2, 1, 0 }, new[] { role.Gate, role.GateDex, role.GateEventDex });
        role.NextGate();
        role.NextEvent();
        // Gates count on across chapters: one NextGate gives gate 2 and dex 1, and the third ends
        // chapter 1, with the hall keeping gate 3, chapter 1 and event index 1 while the role goes
        // on at chapter 2, gate 4.
        role.NextGate();
        HallMgr hall = UserMgr.Inst.hallMgr;
        Assert.Equal(new[] { 3, 1, 1 }, new[] { hall.lastGate, hall.lastChapter, hall.lastEventIndex });
        Assert.True(hall.chapterOver);
        Assert.Equal(new[] { 2, 4, 2, 0 }, new[] { role.Chapter, role.Gate, role.GateDex, role.GateEventDex });

        role.Chapter = 4;
        role.Gate = 9;
        hall.chapterOver = false;
        // At chapter 4 the chapter still ends, but the role stays in chapter 4 and at gate 8
        // instead of moving on.
        role.NextGate();
        Assert.True(hall.chapterOver);
        Assert.Equal(new[] { 4, 8 }, new[] { role.Chapter, role.Gate });
    }

    [Fact]
    public void ExperienceGainsOneLevelAtMostAndRefillsHp()
    {
        GameRole role = NewStory();
        role.AddExp(5);
        Assert.Equal(new[] { 1, 5 }, new[] { role.Level, role.Exp });
        role.Hp = 1;
        // Trace: 45 points in all leave 35 after reaching level 2, and hp is refilled from 1 to
        // 60.
        role.AddExp(40);
        Assert.Equal(new[] { 2, 35, 60 }, new[] { role.Level, role.Exp, role.Hp });

        role.Pow = 2;
        role.MaxHp = 5;
        role.GetCardCount = 1;
        // Each getter adds the bonus field to a per-level base: max hp 65 is the refilled 60 plus
        // MaxHp 5, and 75 at level 3.
        Assert.Equal(new[] { 5, 6, 65, 75, 5, 6 }, new[] { role.GetPow(), role.GetPowByLv(3), role.GetMaxHp(),
            role.GetMaxHpByLv(3), role.GetGetCardCount(), role.GetGetCardCountByLv(3) });
    }

    [Fact]
    public void CardPoolFollowsGatesRolesAndCollectedCopies()
    {
        GameRole role = NewStory();
        List<CardBase> pool = role.sourceCards.CardList;
        // Role 1 at the first gate has 104 and 106, while 105 appears only once GateDex is 2 and
        // the pool is rebuilt, and role 2 never gets 104.
        Assert.Single(pool, o => o.cardTemplateItem.BaseCardId == 101);
        Assert.Single(pool, o => o.tid == 103);
        Assert.DoesNotContain(pool, o => o.tid == 201 || o.tid == 203 || o.tid == 105);
        Assert.Contains(pool, o => o.tid == 104);
        Assert.Contains(pool, o => o.tid == 106);

        role.GateDex = 2;
        role.RefreshSourceCards();
        Assert.Contains(role.sourceCards.CardList, o => o.tid == 105);
        Assert.DoesNotContain(role.sourceCards.CardList, o => o.tid == 106);

        Assert.DoesNotContain(NewStory(2).sourceCards.CardList, o => o.tid == 104);

        role = NewStory();
        List<CardBase> draw = role.GetSourceCard(CardType.OC, 3);
        Assert.Equal(3, draw.Count);
        Assert.All(draw, o => Assert.Equal(CardType.OC, o.cardType));
        // 201 turns up in this draw although the starting pool lacks it.
        Assert.Contains(draw, o => o.tid == 201);

        // A copy past MaxCount, bought from that fill, leaves the pool without the card.
        role.InsertBagCard(draw.Find(o => o.tid == 201));
        role.NextGate();
        Assert.DoesNotContain(role.sourceCards.CardList, o => o.tid == 201);
    }

    [Fact]
    public void ShopOffersCardsOfTheTypeAndSellsThem()
    {
        GameRole role = NewStory();
        // The hall's gateEventValue chooses the card type the shop offers; every offer starts as
        // true.
        UserMgr.Inst.hallMgr.gateEventValue = (int)CardType.Normal;
        role.ResetShopCardBaseDic();
        Assert.Equal(3, role.shopCardBaseDic.Count);
        Assert.All(role.shopCardBaseDic, o => Assert.True(o.Key.cardType == CardType.Normal && o.Value));

        CardBase card = role.shopCardBaseDic.Keys.First();
        role.BuyShopCard(card);
        // Buying keeps the card among the offers but flips it to false, and adds it to both
        // bagCards and getedCards.
        Assert.False(role.shopCardBaseDic[card]);
        Assert.Contains(card, role.bagCards.CardList);
        Assert.Contains(card, role.getedCards.CardList);
    }

    [Fact]
    public void ChestOffersAreClearedWithoutTouchingTheShop()
    {
        GameRole role = NewStory();
        UserMgr.Inst.hallMgr.gateEventValue = (int)CardType.Normal;
        role.ResetShopCardBaseDic();
        UserMgr.Inst.hallMgr.gateEventValue = 2;
        role.ResetBoxCardBaseDic();
        Assert.Equal(2, role.boxCardBaseDic.Count);

        role.ClearBoxCardBaseDic();
        Assert.Empty(role.boxCardBaseDic);
        // The cleared chest is saved as an empty key list while the shop's three saved keys
        // remain.
        Assert.Equal("[]", PlayerPrefs.GetString("boxCardBaseDicKeys"));
        Assert.Equal(3, role.shopCardBaseDic.Count);
        Assert.Equal(3, JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("shopCardBaseDicKeys")).Count);
    }

    [Fact]
    public void BagTakesRemovesAndLevelsUpCards()
    {
        GameRole role = NewStory();
        CardBase fireball = new CardBase(104, UserMgr.Inst.GetCardSid());
        role.InsertBagCard(fireball);
        Assert.Contains(fireball, role.bagCards.CardList);
        Assert.Contains(104, Ids(role.getedCards));
        role.RemoveBagCard(fireball);
        Assert.DoesNotContain(fireball, role.bagCards.CardList);

        CardBase strike = role.bagCards.CardList.Find(o => o.tid == 101);
        // Levelling 101 replaces it with 102 under the same sid, and the saved bag shows 102 at
        // once.
        role.BagCardLevelUp(strike);
        Assert.DoesNotContain(101, Ids(role.bagCards));
        Assert.Equal(strike.sid, role.bagCards.CardList.Find(o => o.tid == 102).sid);
        Assert.Contains("102", PlayerPrefs.GetString("bagCards"));
    }

    [Fact]
    public void WinGoldPaysEachValueOnceThenOne()
    {
        GameRole role = NewStory();
        List<int> paid = new List<int> { role.GetWinGold(), role.GetWinGold(), role.GetWinGold() };
        // Sorting makes the check independent of the order the three values are paid in.
        paid.Sort();
        Assert.Equal(new List<int> { 10, 20, 30 }, paid);
        Assert.Equal(1, role.GetWinGold());
    }

    [Fact]
    public void SealStartsAtTheSecondGate()
    {
        GameRole role = NewStory();
        role.SetNextSeal(3);
        role.SetNextSeal(1);
        role.GateDex = 1;
        Assert.Null(role.GetNowSealTempItem());
        role.GateDex = 3;
        Assert.Equal(1, role.GetNowSealTempItem().Id);
    }

    [Fact]
    public void AltarOffersUnlockedTalentsAndLevelsThemUp()
    {
        GameRole role = NewStory();
        role.ResetAltar();
        Assert.Equal(new[] { 1, 3, 5 }, role.altarTalentList.OrderBy(o => o));

        role.BuyAltar(1);
        role.BuyAltar(1);
        role.BuyAltar(1);
        role.BuyAltar(3);
        // Four purchases leave two owned entries: talent 1, bought three times, shows as id 2
        // beside 3.
        Assert.Equal(new[] { 2, 3 }, role.ownAltarList.ConvertAll(o => o.Id).OrderBy(o => o));

        role.GateDex = 2;
        role.ResetAltar();
        Assert.Equal(new[] { 3, 5, 6 }, role.altarTalentList.OrderBy(o => o));
        role.ClearAltar();
        Assert.Empty(role.altarTalentList);
    }

    [Fact]
    public void ItemsAndGmTalentsAreAddedAndRemoved()
    {
        GameRole role = NewStory();
        role.ChangeItem(5, true);
        role.ChangeItem(5, true);
        // Trace: adding 5 twice and removing it once leaves one 5, so the list keeps duplicates
        // and removes a single copy; removing the absent 9 changes nothing.
        role.ChangeItem(5, false);
        role.ChangeItem(9, false);
        Assert.Equal(new List<int> { 5 }, role.itemList);
        Assert.Equal("[5]", PlayerPrefs.GetString("itemList"));

        role.AddTalent(3);
        Assert.Equal(new List<int> { 3 }, role.gmTalentList);
        role.ClearTalent();
        Assert.Empty(role.gmTalentList);
    }
}
