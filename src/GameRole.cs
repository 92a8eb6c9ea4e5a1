/*
 * Keeps one player character's run state and writes nearly every change to PlayerPrefs at once.
 * That state covers stats, gold, chapter, gate and event progress, cards, shop and box offers,
 * altar talents, turntable, seals and items. Lists are stored as JSON arrays of template ids
 * through LitJson. Most setters also broadcast an EventCenter refresh event. The constructor
 * either reloads a saved run or wipes the run keys and builds a new role. RefreshSourceCards
 * builds the pool of cards for the current gate, GetSourceCard draws offers from it, and cards the
 * player obtains are taken out of it.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LitJson;
public class GameRole
{

    /// <summary>
    /// Role template id; ClearData uses it to look up the starting cards, and RefreshSourceCards
    /// uses it to filter cards that belong to certain roles.
    /// </summary>
    private int tid;
    public int Tid
    {
        set
        {
            tid = value;
            // Each property setter is also a save. LoadPlayerPrefs writes the backing fields
            // directly, so loading neither rewrites the keys nor fires refresh events.
            PlayerPrefs.SetInt("tid", tid);
        }
        get
        {
            return tid;
        }
    }

    /// <summary>
    /// Current health. The setter broadcasts RefreshHp, the same event MaxHp uses.
    /// </summary>
    private int hp;
    public int Hp
    {
        set
        {
            hp = value;
            PlayerPrefs.SetInt("hp", hp);
            EventCenter.Broadcast(EventCenterType.RefreshHp);
        }
        get
        {
            return hp;
        }
    }

    /// <summary>
    /// Bonus on top of the level table's Blood value; GetMaxHp adds the two. ClearData sets it to
    /// 0, so a new role's maximum comes only from the level table.
    /// </summary>
    private int maxHp;
    public int MaxHp
    {
        set
        {
            maxHp = value;
            PlayerPrefs.SetInt("maxHp", maxHp);
            EventCenter.Broadcast(EventCenterType.RefreshHp);
        }
        get
        {
            return maxHp;
        }
    }

    /// <summary>
    /// Bonus added to the level table's Pow value in GetPow.
    /// </summary>
    private int pow;
    public int Pow
    {
        set
        {
            pow = value;
            PlayerPrefs.SetInt("pow", pow);
            EventCenter.Broadcast(EventCenterType.RefreshPow);
        }
        get
        {
            return pow;
        }
    }

    /// <summary>
    /// mp, act and maxAct are plain fields and are not saved. After a reload they keep the int
    /// default of 0, the same value ClearData gives them.
    /// </summary>
    public int mp;

    public int act;

    public int maxAct;

    /// <summary>
    /// Bonus added to the level table's Count value in GetGetCardCount.
    /// </summary>
    private int getCardCount;
    public int GetCardCount
    {
        get
        {
            return getCardCount;
        }
        set
        {
            getCardCount = value;
            PlayerPrefs.SetInt("getCardCount", getCardCount);
            EventCenter.Broadcast(EventCenterType.RefreshCardCount);
        }
    }

    private int gold;
    public int Gold
    {
        set
        {
            gold = value;
            PlayerPrefs.SetInt("gold", gold);
            EventCenter.Broadcast(EventCenterType.RefreshGold);
        }
        get
        {
            return gold;
        }
    }

    /// <summary>
    /// Starts at 1 and is used as the key into the level template, so the table must have an entry
    /// for every level reached.
    /// </summary>
    private int level;
    public int Level
    {
        set
        {
            level = value;
            PlayerPrefs.SetInt("level", level);
            EventCenter.Broadcast(EventCenterType.RefreshLevel);
        }
        get
        {
            return level;
        }
    }

    /// <summary>
    /// Experience inside the current level, not a running total; AddExp subtracts the level
    /// threshold on a level-up.
    /// </summary>
    private int exp;
    public int Exp
    {
        set
        {
            exp = value;
            PlayerPrefs.SetInt("exp", exp);
        }
        get
        {
            return exp;
        }
    }

    private int saleIndex;
    public int SaleIndex
    {
        set
        {
            saleIndex = value;
            PlayerPrefs.SetInt("saleIndex", saleIndex);
        }
        get
        {
            return saleIndex;
        }
    }

    /// <summary>
    /// The player's deck. Only template ids are saved, so each card gets a new sid from UserMgr
    /// when it is loaded.
    /// </summary>
    public CardCollection bagCards = new CardCollection(CardCollectionType.None);

    /// <summary>
    /// Writes one id per card in list order, so two copies of a card give two equal entries.
    /// </summary>
    public void SaveBagCards()
    {
        List<int> bagIdList = new List<int>();
        foreach (var item in bagCards.CardList)
        {
            bagIdList.Add(item.cardTemplateItem.Id);
        }
        PlayerPrefs.SetString("bagCards", JsonMapper.ToJson(bagIdList));
    }

    /// <summary>
    /// Every card the player has obtained. RefreshSourceCards counts these per BaseCardId to limit
    /// how many more copies can appear.
    /// </summary>
    public CardCollection getedCards = new CardCollection(CardCollectionType.None);

    public void SaveGetedCards()
    {
        List<int> getedIdList = new List<int>();
        foreach (var item in getedCards.CardList)
        {
            getedIdList.Add(item.cardTemplateItem.Id);
        }
        PlayerPrefs.SetString("getedCards", JsonMapper.ToJson(getedIdList));
    }

    private int chapter;
    public int Chapter
    {
        get
        {
            return chapter;
        }
        set
        {
            chapter = value;
            PlayerPrefs.SetInt("chapter", chapter);
        }
    }

    private int gate;
    public int Gate
    {
        get
        {
            return gate;
        }
        set
        {
            gate = value;
            PlayerPrefs.SetInt("gate", gate);
            EventCenter.Broadcast(EventCenterType.RefreshGate);
        }
    }

    //闯关第几关
    private int gateDex;
    /// <summary>
    /// Incremented only when NextGate moves to a gate that is not the chapter's last one.
    /// RefreshSourceCards compares it with card unlock ranges, ResetAltar with altar lock gates,
    /// and GetNowSealTempItem uses it minus 2 as an index into sealList.
    /// </summary>
    public int GateDex
    {
        get
        {
            return gateDex;
        }
        set
        {
            gateDex = value;
            PlayerPrefs.SetInt("gateDex", gateDex);
        }
    }

    /// <summary>
    /// Index into the current gate's EventType array; NextEvent can leave it one past the last
    /// entry.
    /// </summary>
    private int gateEventDex;
    public int GateEventDex
    {
        get
        {
            return gateEventDex;
        }
        set
        {
            gateEventDex = value;
            PlayerPrefs.SetInt("gateEventDex", gateEventDex);
        }
    }

    /// <summary>
    /// Current shop offer: true means the card can still be bought, false means it was bought. Keys
    /// are CardBase instances, so lookups need the same object that was inserted.
    /// </summary>
    public Dictionary<CardBase, bool> shopCardBaseDic = new Dictionary<CardBase, bool>();
    
    /// <summary>
    /// Saves keys and values as two parallel arrays in the dictionary's enumeration order; loading
    /// pairs them by position.
    /// </summary>
    public void SaveShopCardBaseDic()
    {
        List<int> keys = new List<int>();
        List<bool> values = new List<bool>();
        foreach (var item in shopCardBaseDic.Keys)
        {
            keys.Add(item.cardTemplateItem.Id);
            values.Add(shopCardBaseDic[item]);
        }
        PlayerPrefs.SetString("shopCardBaseDicKeys", JsonMapper.ToJson(keys));
        PlayerPrefs.SetString("shopCardBaseDicValues", JsonMapper.ToJson(values));
    }
    /// <summary>
    /// Current box offer, stored and loaded the same way as the shop offer.
    /// </summary>
    public Dictionary<CardBase, bool> boxCardBaseDic = new Dictionary<CardBase, bool>();

    public void SaveBoxCardBaseDic()
    {
        List<int> keys = new List<int>();
        List<bool> values = new List<bool>();
        foreach (var item in boxCardBaseDic.Keys)
        {
            keys.Add(item.cardTemplateItem.Id);
            values.Add(boxCardBaseDic[item]);
        }
        PlayerPrefs.SetString("boxCardBaseDicKeys", JsonMapper.ToJson(keys));
        PlayerPrefs.SetString("boxCardBaseDicValues", JsonMapper.ToJson(values));
    }

    //玩家祭坛天赋列表
    public List<int> altarTalentList = new List<int>();

    public void SaveAltarList()
    {
        PlayerPrefs.SetString("altarList", JsonMapper.ToJson(altarTalentList));
    }

    /// <summary>
    /// Talents the player owns. BuyAltar keeps one entry per talent Type by replacing the owned one
    /// with its next level.
    /// </summary>
    public List<TalentTemplateItem> ownAltarList = new List<TalentTemplateItem>();
    public void SaveOwnAltarList()
    {
        List<int> ownIdList = new List<int>();
        foreach (var item in ownAltarList)
        {
            ownIdList.Add(item.Id);
        }
        PlayerPrefs.SetString("ownAltarList", JsonMapper.ToJson(ownIdList));
    }

    private int saleNum;

    public int SaleNum
    {
        get
        {
            return saleNum;
        }

        set
        {
            saleNum = value;
            PlayerPrefs.SetInt("saleNum", saleNum);
        }
    }

    /// <summary>
    /// Turntable slots. A new role and a missing save both start from the same fixed nine-entry
    /// list.
    /// </summary>
    public List<int> turnTableList;

    public void SaveTurnTableList()
    {
        PlayerPrefs.SetString("turnTableList", JsonMapper.ToJson(turnTableList));
    }

    private int turnTableColor;

    public int TurnTableColor
    {
        get
        {
            return turnTableColor;
        }

        set
        {
            turnTableColor = value;
            PlayerPrefs.SetInt("turnTableColor", turnTableColor);
        }
    }

    public List<int> turnTableTypeList;

    /// <summary>
    /// Assigning through this property saves the list; changing the public field above or its
    /// contents does not.
    /// </summary>
    public List<int> TurnTableTypeList
    {
        get
        {
            return turnTableTypeList;
        }

        set
        {
            turnTableTypeList = value;
            PlayerPrefs.SetString("turnTableTypeList", JsonMapper.ToJson(turnTableTypeList));
        }
    }


    private int cardLvUpIndex;

    public int CardLvUpIndex
    {
        get
        {
            return cardLvUpIndex;
        }

        set
        {
            cardLvUpIndex = value;
            PlayerPrefs.SetInt("cardLvUpIndex", cardLvUpIndex);
        }
    }

    /// <summary>
    /// Gold rewards for GetWinGold to draw without putting them back. The default comes from
    /// constant template entry 13.
    /// </summary>
    public List<int> winGoldList;
    public void SaveWinGoldList()
    {
        PlayerPrefs.SetString("winGoldList", JsonMapper.ToJson(winGoldList));
    }

    /// <summary>
    /// Seal template ids appended by SetNextSeal; GetNowSealTempItem reads them by position.
    /// </summary>
    public List<int> sealList;

    public void SaveSealList()
    {
        PlayerPrefs.SetString("sealList", JsonMapper.ToJson(sealList));
    }

    /// <summary>
    /// Item template ids; ChangeItem allows duplicates.
    /// </summary>
    public List<int> itemList;
    public void SaveItemList()
    {
        PlayerPrefs.SetString("itemList", JsonMapper.ToJson(itemList));
    }

    //大Boss点数
    private int bigBoss;

    public int BigBoss
    {
        get
        {
            return bigBoss;
        }

        set
        {
            bigBoss = value;
            PlayerPrefs.SetInt("bigBoss", bigBoss);
        }
    }

    private int life;
    /// <summary>
    /// Same pattern as the other setters: it saves but broadcasts no event.
    /// </summary>
    public int Life { get => life; set { life = value;PlayerPrefs.SetInt("life", life); } }

    /// <summary>
    /// Restores a saved run. Missing int keys fall back to the values of a new role: level, chapter
    /// and gate 1, gold from constant entry 1, the rest 0. Collections are then rebuilt from their
    /// saved id arrays. The order matters: tid, gateDex and getedCards must all be loaded before
    /// RefreshSourceCards runs.
    /// </summary>
    void LoadPlayerPrefs()
    {
        Dictionary<int, ConstantTemplateItem> constantDic = TemplateData.Instance.constantTemplate.m_templateItems;
        tid = PlayerPrefs.GetInt("tid", 0);
        hp = PlayerPrefs.GetInt("hp", 0);
        maxHp = PlayerPrefs.GetInt("maxHp", 0);
        pow = PlayerPrefs.GetInt("pow", 0);
        getCardCount = PlayerPrefs.GetInt("getCardCount", 0);
        // The default gold needs constant entry 1 to hold an integer string; otherwise int.Parse
        // throws.
        gold = PlayerPrefs.GetInt("gold", int.Parse(constantDic[1].Value));
        level = PlayerPrefs.GetInt("level", 1);
        exp = PlayerPrefs.GetInt("exp", 0);
        saleIndex = PlayerPrefs.GetInt("saleIndex", 0);
        chapter = PlayerPrefs.GetInt("chapter", 1);
        gate = PlayerPrefs.GetInt("gate", 1);
        gateDex = PlayerPrefs.GetInt("gateDex", 0);
        gateEventDex = PlayerPrefs.GetInt("gateEventDex", 0);

        bagCards = new CardCollection(CardCollectionType.None);
        List<int> idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("bagCards", string.Empty));
        // A null result from the JSON read falls back to an empty list. The same pattern repeats
        // for each list below.
        if (idList == null)
        {
            idList = new List<int>();
        }
        foreach (int id in idList)
        {
            // Each stored id becomes a new CardBase with a fresh sid; ChangeBagCard is used so
            // nothing is saved on every insert.
            CardBase cb = new CardBase(id, UserMgr.Inst.GetCardSid());
            ChangeBagCard(cb, true);

        }

        getedCards = new CardCollection(CardCollectionType.None);
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("getedCards", string.Empty));
        if(idList == null)
        {
            idList = new List<int>();
        }
        foreach (int id in idList)
        {
            // Obtained cards use sid 0. AddGetedCards also tries to remove a match from
            // sourceCards, which is still empty at this point, so only getedCards changes.
            CardBase cb = new CardBase(id, 0);
            AddGetedCards(cb);
        }
        // Rewrites the key with the rebuilt list, which has the same contents.
        SaveGetedCards();

        // Rebuilt only now, because the pool depends on tid, gateDex and the restored getedCards.
        RefreshSourceCards();

        shopCardBaseDic.Clear();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("shopCardBaseDicKeys", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        // Value i belongs to key i. The loop runs over the key count, so the value list must be at
        // least that long.
        List<bool> valueList = JsonMapper.ToObject<List<bool>>(PlayerPrefs.GetString("shopCardBaseDicValues", string.Empty));
        for (int i = 0; i < idList.Count; i++)
        {
            CardBase cb = new CardBase(idList[i], UserMgr.Inst.GetCardSid());
            shopCardBaseDic.Add(cb, valueList[i]);
        }
        boxCardBaseDic.Clear();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("boxCardBaseDicKeys", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        valueList = JsonMapper.ToObject<List<bool>>(PlayerPrefs.GetString("boxCardBaseDicValues", string.Empty));
        for (int i = 0; i < idList.Count; i++)
        {
            // Box cards get new sids the same way shop cards do, so a dictionary key never matches
            // an instance from an earlier session.
            CardBase cb = new CardBase(idList[i], UserMgr.Inst.GetCardSid());
            boxCardBaseDic.Add(cb, valueList[i]);
        }

        altarTalentList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("altarList", string.Empty));
        if (altarTalentList == null)
        {
            altarTalentList = new List<int>();
        }
        ownAltarList.Clear();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("ownAltarList", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        foreach (var id in idList)
        {
            // Saved ids are turned back into template objects; an id missing from the talent table
            // throws KeyNotFoundException.
            ownAltarList.Add(TemplateData.Instance.talentTemplate.m_templateItems[id]);
        }
        saleNum = PlayerPrefs.GetInt("saleNum", 0);
        turnTableList = new List<int>();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("turnTableList", string.Empty));
        if (idList == null)
        {
            // Same default layout as ClearData uses for a new role.
            idList = new List<int> { 1, 0, 0, 2, 0, 0, 3, 0, 0 };
        }
        foreach (var id in idList)
        {
            turnTableList.Add(id);
        }

        turnTableColor = PlayerPrefs.GetInt("turnTableColor", 0);

        turnTableTypeList = new List<int>();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("turnTableTypeList", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        foreach (var id in idList)
        {
            turnTableTypeList.Add(id);
        }

        cardLvUpIndex = PlayerPrefs.GetInt("cardLvUpIndex", 0);

        winGoldList = new List<int>();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("winGoldList", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
            // Parses the comma-separated constant: a value such as "5,10,20" gives [5, 10, 20].
            // Any part that is not an integer makes int.Parse throw.
            string[] tmpStrs = TemplateData.Instance.constantTemplate.m_templateItems[13].Value.Split(new char[] { ',' });
            foreach (var tmpStr in tmpStrs)
            {
                idList.Add(int.Parse(tmpStr));
            }
        }
        foreach (var id in idList)
        {
            winGoldList.Add(id);
        }
        // Saves right away, so a default taken from the constant is stored and later draws use it.
        SaveWinGoldList();


        sealList = new List<int>();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("sealList", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        foreach (var id in idList)
        {
            sealList.Add(id);
        }
        // Rewrites the restored seal list.
        SaveSealList();


        itemList = new List<int>();
        idList = JsonMapper.ToObject<List<int>>(PlayerPrefs.GetString("itemList", string.Empty));
        if (idList == null)
        {
            idList = new List<int>();
        }
        foreach (var id in idList)
        {
            itemList.Add(id);
        }
        // Rewrites the restored item list.
        SaveItemList();

        bigBoss = PlayerPrefs.GetInt("bigBoss", 0);

        life = PlayerPrefs.GetInt("life", 0); 

    }

    /// <summary>
    /// Deletes every PlayerPrefs key, including keys this class does not manage.
    /// </summary>
    void ClearAllPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Deletes the run keys one by one so that a later LoadPlayerPrefs falls back to defaults. Keys
    /// left out of this list keep their old values.
    /// </summary>
    public void ClearGamePlayerPrefs()
    {
        PlayerPrefs.DeleteKey("tid");
        PlayerPrefs.DeleteKey("hp");
        PlayerPrefs.DeleteKey("maxHp");
        PlayerPrefs.DeleteKey("getCardCount");
        PlayerPrefs.DeleteKey("gold");
        PlayerPrefs.DeleteKey("level");
        PlayerPrefs.DeleteKey("chapter");
        PlayerPrefs.DeleteKey("gate");
        PlayerPrefs.DeleteKey("gateDex");
        PlayerPrefs.DeleteKey("gateEventDex");
        PlayerPrefs.DeleteKey("shopCardBaseDicKeys");
        PlayerPrefs.DeleteKey("shopCardBaseDicValues");
        PlayerPrefs.DeleteKey("boxCardBase");
        PlayerPrefs.DeleteKey("altarList");
        PlayerPrefs.DeleteKey("ownAltarList");
        PlayerPrefs.DeleteKey("saleIndex");
        PlayerPrefs.DeleteKey("saleNum");
        PlayerPrefs.DeleteKey("turnTableList");
        PlayerPrefs.DeleteKey("turnTableColor");
        PlayerPrefs.DeleteKey("turnTableTypeList");
        PlayerPrefs.DeleteKey("cardLvUpIndex");
        PlayerPrefs.DeleteKey("boxCardBaseDicKeys");
        PlayerPrefs.DeleteKey("boxCardBaseDicValues");
        PlayerPrefs.DeleteKey("winGoldList");
        PlayerPrefs.DeleteKey("sealList");
        PlayerPrefs.DeleteKey("itemList");
        PlayerPrefs.DeleteKey("bigBoss");
        PlayerPrefs.DeleteKey("life");
    }

    /// <summary>
    /// Appends a seal. Its position in the list decides which GateDex selects it (position 0 is
    /// used at GateDex 2).
    /// </summary>
    public void SetNextSeal(int tmpId)
    {
        sealList.Add(tmpId);
        SaveSealList();
    }

    /// <summary>
    /// A tid of 0 means continue the saved run. Any other value starts a new role with that
    /// template id.
    /// </summary>
    public GameRole(int tid)
    {
        if (tid == 0)
        {
            LoadPlayerPrefs();
            // A reloaded role starts with lastLevel 1 and lastExp 0, because neither is saved.
            lastLevel = 1;
        }
        else
        {
            // Keys are deleted first. Fields that ClearData sets without a setter (saleNum,
            // turnTableColor, cardLvUpIndex, the altar lists, turnTableTypeList) then have no
            // stale saved values.
            ClearGamePlayerPrefs();
            // Set before ClearData because ClearData reads the starting cards of
            // roleTemplate[Tid].
            Tid = tid;
            ClearData();
        }
    }


    //清理新角色的数据
    public void ClearData()
    {
        Dictionary<int, ConstantTemplateItem> constantDic = TemplateData.Instance.constantTemplate.m_templateItems;

        // Level must be set before Hp, because GetMaxHp reads level. With MaxHp 0, Hp becomes the
        // level-1 Blood value.
        Level = 1;
        lastLevel = Level;
        MaxHp = 0;
        Hp = GetMaxHp();
        mp = 0;
        act = 0;
        Pow = 0;
        maxAct = act;
        GetCardCount = 0;
        Gold = int.Parse(constantDic[1].Value);
        Exp = 0;
        lastExp = Exp;
        SaleIndex = 0;
        Chapter = 1;
        Gate = 1;
        GateDex = 0;
        GateEventDex = 0;

        bagCards = new CardCollection(CardCollectionType.None);
        // Each starting card goes into the bag with a new sid.
        foreach (var id in TemplateData.Instance.roleTemplate.m_templateItems[Tid].BirthCard)
        {
            CardBase cb = new CardBase(id, UserMgr.Inst.GetCardSid());
            ChangeBagCard(cb, true);

        }
        SaveBagCards();

        getedCards = new CardCollection(CardCollectionType.None);
        // The starting cards are recorded separately as obtained, since ChangeBagCard does not add
        // them to getedCards.
        foreach (var id in TemplateData.Instance.roleTemplate.m_templateItems[Tid].BirthCard)
        {
            CardBase cb = new CardBase(id, 0);
            AddGetedCards(cb);

        }
        SaveGetedCards();
        

        // Runs after getedCards is filled, so starting cards count against each card's MaxCount in
        // the new pool.
        RefreshSourceCards();

        altarTalentList.Clear();

        ownAltarList.Clear();

        // These fields are set directly and not saved. Reached from the constructor, their keys
        // were just deleted, so a reload gives the same 0 or empty values.
        saleNum = 0;

        turnTableList = new List<int> { 1, 0, 0, 2, 0, 0, 3, 0, 0 };
        SaveTurnTableList();

        turnTableColor = 0;

        turnTableTypeList = new List<int>();

        cardLvUpIndex = 0;

        winGoldList = new List<int>();
        string[] tmpStrs = TemplateData.Instance.constantTemplate.m_templateItems[13].Value.Split(new char[] { ',' });
        foreach (var tmpStr in tmpStrs)
        {
            winGoldList.Add(int.Parse(tmpStr));
        }
        SaveWinGoldList();

        sealList = new List<int>();
        SaveSealList();


        itemList = new List<int>();
        SaveItemList();

        BigBoss = 0;
        // Starting lives come from constant entry 15 and must parse as an integer.
        Life = int.Parse(TemplateData.Instance.constantTemplate.m_templateItems[15].Value);
    }

    void InitRole()
    {
    }

    void NextChapter()
    {
        // If chapter + 1 exists in the chapter template, Gate is set to 0 and the event index is
        // reset. The source pool is then rebuilt and the hall map is told to redraw. This method
        // does not change Chapter itself.
        int tmpChapter = chapter + 1;
        if (TemplateData.Instance.chapterTemplate.m_templateItems.ContainsKey(tmpChapter))
        {
            Gate = 0; //还未走第一关
            GateEventDex = 0;
            RefreshSourceCards();
            EventCenter.Broadcast(EventCenterType.HallPanel_RefreshGateMap);
        }
        else
        {
            NextChapter();
        }
    }


    /// <summary>
    /// Moves to the next gate in the current chapter's GateList. If the current gate is the last
    /// one (the big boss), it records where the player was on hallMgr and moves to the next
    /// chapter's first gate when there is one. It sets chapterOver in both cases.
    /// </summary>
    public void NextGate()
    {
        ChapterTemplateItem tableItem;
        if (TemplateData.Instance.chapterTemplate.m_templateItems.TryGetValue(Chapter, out tableItem))
        {
            // Example: with GateList [101, 102, 103] and Gate 102, tmpGate is 1, 2 is not 3, so
            // Gate becomes 103 and GateDex goes up by one. With Gate 103, tmpGate + 1 equals 3,
            // which takes the chapter branch. A gate missing from a non-empty list gives -1, which
            // moves to GateList[0].
            int tmpGate = tableItem.GateList.IndexOf(Gate);
            //大Boss关卡
            if (tmpGate + 1 == tableItem.GateList.Count)
            {
                UserMgr.Inst.hallMgr.lastGate = Gate;
                UserMgr.Inst.hallMgr.lastChapter = chapter;
                UserMgr.Inst.hallMgr.lastEventIndex = GateEventDex;
                // Gate first falls back to this chapter's first gate so it stays valid when there
                // is no next chapter; the code below replaces it if a next chapter exists.
                Gate = tableItem.GateList[0];
                GateEventDex = 0;
                int tmpChapter = Chapter + 1;
                if (TemplateData.Instance.chapterTemplate.m_templateItems.TryGetValue(tmpChapter, out tableItem))
                {
                    Chapter = tmpChapter;
                    Gate = tableItem.GateList[0];
                }
                UserMgr.Inst.hallMgr.chapterOver = true;
            }
            else
            {
                GateDex++;
                Gate = tableItem.GateList[tmpGate + 1];
                GateEventDex = 0;
            }
            // Rebuilt because GateDex may have changed, and card unlock ranges depend on it.
            RefreshSourceCards();
        }
    }

    public void NextEvent()
    {
        TDGAMgr.Inst.GateEvent();
        // The index is always advanced. Refresh events fire only while it is still a valid event
        // of the current gate. Example: a gate with 3 events at index 2 stores 3 with no
        // broadcast, leaving the index one past the last event.
        int nextEventDex = GateEventDex + 1;
        GateEventType[] eventArr = TemplateData.Instance.gateTemplate.m_templateItems[Gate].EventType;
        if (nextEventDex < eventArr.Length)
        {
            GateEventDex = nextEventDex;
            EventCenter.Broadcast(EventCenterType.HallPanel_RefreshGateMap);
            EventCenter.Broadcast(EventCenterType.RefreshGateEventDex);
        }
        else
        {
            GateEventDex = nextEventDex;
        }
    }

    /// <summary>
    /// Adds experience and allows at most one level-up per call. Example: threshold 100, Exp 80,
    /// +50 gives 130, so Exp becomes 30 and the level rises. +250 would leave 230 even if the next
    /// level needs less.
    /// </summary>
    public void AddExp(int tValue)
    {
        // Keeps the value from before this gain, for code that needs both the old and the new
        // amount.
        lastExp = Exp;

        int nowExp = Exp + tValue;
        int nowLvExp = TemplateData.Instance.levelTemplate.m_templateItems[Level].Exp;
        if (nowExp >= nowLvExp)
        {
            Exp = nowExp - nowLvExp;
            AddLevel();
        }
        else
        {
            Exp = nowExp;
        }

    }

    public int lastExp;

    /// <summary>
    /// Level goes up first, so GetMaxHp uses the new level's Blood and Hp is refilled to the new
    /// maximum. The extra broadcasts cover values derived from level that have no setter of their
    /// own.
    /// </summary>
    public void AddLevel()
    {
        lastLevel = Level;
        Level++;
        Hp = GetMaxHp();
        EventCenter.Broadcast(EventCenterType.RefreshCardCount);
        EventCenter.Broadcast(EventCenterType.RefreshPow);
        EventCenter.Broadcast(EventCenterType.RefreshBlood);

    }

    public int lastLevel;

    /// <summary>
    /// Base bonus plus the current level's Count. Example: getCardCount 1 and Count 3 give 4. The
    /// ByLv version gives the same figure for any level number.
    /// </summary>
    public int GetGetCardCount()
    {
        return getCardCount + TemplateData.Instance.levelTemplate.m_templateItems[level].Count;
    }

    public int GetGetCardCountByLv(int lv)
    {
        return getCardCount + TemplateData.Instance.levelTemplate.m_templateItems[lv].Count;
    }

    /// <summary>
    /// Base pow plus the level table's Pow. The ByLv version previews another level.
    /// </summary>
    public int GetPow()
    {
        return pow + TemplateData.Instance.levelTemplate.m_templateItems[level].Pow;
    }

    public int GetPowByLv(int lv)
    {
        return pow + TemplateData.Instance.levelTemplate.m_templateItems[lv].Pow;
    }

    /// <summary>
    /// Maximum health: the maxHp bonus plus the level table's Blood.
    /// </summary>
    public int GetMaxHp()
    {
        return maxHp + TemplateData.Instance.levelTemplate.m_templateItems[level].Blood;
    }

    public int GetMaxHpByLv(int lv)
    {
        return maxHp + TemplateData.Instance.levelTemplate.m_templateItems[lv].Blood;
    }

    /// <summary>
    /// Rebuilds two collections. tableCards holds one instance of each eligible template.
    /// sourceCards is a limited pool. A template is eligible when GateDex is in [UnLockGate[0]-1,
    /// UnLockGate[1]-1) and RoleList is null or contains tid. Example: UnLockGate [1, 4] is
    /// eligible for GateDex 0, 1 and 2.
    /// </summary>
    public void RefreshSourceCards()
    {
        sourceCards = new CardCollection(CardCollectionType.None);
        tableCards = new CardCollection(CardCollectionType.None);
        List<CardBase> allCards = new List<CardBase>();
        foreach (var cardTItem in TemplateData.Instance.cardTemplate.m_templateItems.Values)
        {
            bool bFind = false;
            if((cardTItem.UnLockGate[0] - 1 <= GateDex && cardTItem.UnLockGate[1] - 1 > GateDex))
            {
                
                if(cardTItem.RoleList == null)
                {
                    //所有角色都是这张卡
                    bFind = true;
                }
                else
                {
                    //角色对应某些卡
                    foreach (var roleId in cardTItem.RoleList)
                    {
                        if (roleId == tid)
                        {
                            bFind = true;
                            break;
                        }
                    }
                }
                if (bFind)
                {
                    // Each eligible template adds MaxCount copies to allCards. These are the
                    // candidates before obtained cards are subtracted.
                    for (int i = 0; i < cardTItem.MaxCount; i++)
                    {
                        CardBase tmpCardBase = new CardBase(cardTItem.Id, 0);
                        allCards.Add(tmpCardBase);
                    }
                    tableCards.Insert(new CardBase(cardTItem.Id, 0));
                }
            }
            
        }
        int tmpId = 0;
        int tmpMax = 0;
        foreach (var tmpCardBase in allCards)
        {
            //没有这张卡
            if (sourceCards.CardList.Find(o=>o.cardTemplateItem.BaseCardId == tmpCardBase.cardTemplateItem.BaseCardId) == null)
            {
                tmpId = tmpCardBase.cardTemplateItem.BaseCardId;
                List<CardBase> tmpGetedList = getedCards.CardList.FindAll(o => o.cardTemplateItem.BaseCardId == tmpId);
                tmpMax = tmpCardBase.cardTemplateItem.MaxCount;
                // Candidates include copies of every eligible template that shares this
                // BaseCardId. tmpMax comes from the first copy seen.
                List<CardBase> tmpCandidateList = allCards.FindAll(o => o.cardTemplateItem.BaseCardId == tmpId);
                //剩余卡牌数大于0
                if (tmpCandidateList.Count > (tmpMax - tmpGetedList.Count))
                {
                    // Example: MaxCount 3, 3 candidates, 1 obtained copy. Then 3 > 2, so 2
                    // candidates are picked at random. With 3 obtained copies, the group gets
                    // none. With fewer candidates than the remaining count, all of them go in.
                    if (tmpMax <= tmpGetedList.Count)
                    {
                        tmpCandidateList.Clear();
                    }
                    else
                    {
                        int[] indexArr = Tools.GetIndexRandomNum(0, tmpCandidateList.Count, tmpMax - tmpGetedList.Count);
                        List<CardBase> tmpPickedList = new List<CardBase>();
                        foreach (var index in indexArr)
                            tmpPickedList.Add(tmpCandidateList[index]);
                        tmpCandidateList = tmpPickedList;
                    }
                }
                foreach (var tmpCardBaseItem in tmpCandidateList)
                {
                    sourceCards.Insert(tmpCardBaseItem);
                }
            }
        }
    }

    /// <summary>
    /// Draws from the limited pool first and tops up from tableCards. Example: asking for 3 when
    /// the pool gives 1 requests 2 more from tableCards. The result can still hold fewer than count
    /// cards.
    /// </summary>
    public List<CardBase> GetSourceCard(CardType ct, int count)
    {
        List<CardBase> rtList = sourceCards.GetRandomType(ct, count);
        if (rtList.Count < count)
        {
            rtList.AddRange(tableCards.GetRandomType(ct, count - rtList.Count));
        }
        return rtList;
    }

    public CardCollection sourceCards = new CardCollection(CardCollectionType.None);

    /// <summary>
    /// Fallback set with one instance per eligible template. It is private and only read by
    /// GetSourceCard.
    /// </summary>
    private CardCollection tableCards;

    /// <summary>
    /// Changes only bagCards; callers decide whether to save and broadcast.
    /// </summary>
    private void ChangeBagCard(CardBase cb, bool insert)
    {
        if (insert)
        {
            bagCards.Insert(cb);
        }
        else
        {
            bagCards.Remove(cb);
        }
        
    }

    /// <summary>
    /// Replaces the card with its NextLvId template but keeps the old sid, then saves the bag.
    /// getedCards is not changed.
    /// </summary>
    public void BagCardLevelUp(CardBase cb)
    {
        int tmpId = cb.cardTemplateItem.NextLvId;
        int oldSid = cb.sid;
        ChangeBagCard(cb, false);
        CardBase tmpNewCb = new CardBase(tmpId, oldSid);
        ChangeBagCard(tmpNewCb, true);
        SaveBagCards();

    }

    /// <summary>
    /// Removes at most one pool card whose template Id equals cb.tid, then records cb as obtained.
    /// </summary>
    private void AddGetedCards(CardBase cb)
    {
        CardBase tmpCB = sourceCards.CardList.Find(o => o.cardTemplateItem.Id == cb.tid);
        if (tmpCB != null)
            sourceCards.Remove(tmpCB);
        getedCards.Insert(cb);
    }

    //用于初始化商店或者骰子的卡牌
    public void ResetShopCardBaseDic()
    {
        CardType ct = (CardType)UserMgr.Inst.hallMgr.gateEventValue;
        List<CardBase> tmpCardBase = GetSourceCard(ct, 3);
        shopCardBaseDic.Clear();
        foreach (var item in tmpCardBase)
        {
            shopCardBaseDic.Add(item, true);
        }
        SaveShopCardBaseDic();
    }

    /// <summary>
    /// The entry stays in the offer and is set to false. If cb is not a key already, the indexer
    /// adds it.
    /// </summary>
    public void BuyShopCard(CardBase cb)
    {
        shopCardBaseDic[cb] = false;
        InsertBagCard(cb);
        SaveShopCardBaseDic();
    }

    /// <summary>
    /// Here gateEventValue is read as a card count, and the draw takes any type.
    /// </summary>
    public void ResetBoxCardBaseDic()
    {
        int num = UserMgr.Inst.hallMgr.gateEventValue;
        List<CardBase> tmpCardBase = GetSourceCard(CardType.NONE, num);
        boxCardBaseDic.Clear();
        foreach (var item in tmpCardBase)
        {
            boxCardBaseDic.Add(item, true);
        }
        SaveBoxCardBaseDic();
    }
    /// <summary>
    /// Empties the box offer and saves the empty arrays.
    /// </summary>
    public void ClearBoxCardBaseDic()
    {
        boxCardBaseDic.Clear();
        SaveBoxCardBaseDic();
    }

    //接口：将卡牌放入卡牌包
    public void InsertBagCard(CardBase cb)
    {
        // Adds the card to the bag, takes one matching copy out of the source pool, records it as
        // obtained, saves both lists, then refreshes the talent view.
        ChangeBagCard(cb, true);
        SaveBagCards();
        AddGetedCards(cb);
        SaveGetedCards();
        EventCenter.Broadcast(EventCenterType.OcTalentView_Refresh);
    }
    //接口：将卡牌从卡牌包移除
    public void RemoveBagCard(CardBase cb)
    {
        // Only the bag changes; the card stays in getedCards and does not go back into the source
        // pool.
        ChangeBagCard(cb, false);
        SaveBagCards();
        EventCenter.Broadcast(EventCenterType.OcTalentView_Refresh);
    }

    public int GetWinGold()
    {
        // An empty reward list gives 1 instead of failing.
        if (winGoldList.Count == 0)
            return 1;
        // The int overload's upper bound is exclusive, so the index is 0 to Count-1. Example: [5,
        // 10, 20] with index 1 returns 10 and leaves [5, 20], which is saved.
        int index = UnityEngine.Random.Range(0, winGoldList.Count);
        int tmpValue = winGoldList[index];
        winGoldList.RemoveAt(index);
        SaveWinGoldList();
        return tmpValue;
    }

    public SealTemplateItem GetNowSealTempItem()
    {
        // Gives null for GateDex 0 and 1; GateDex 2 uses sealList[0]. A sealList too short for
        // GateDex throws.
        if (GateDex < 2)
            return null;
        return TemplateData.Instance.sealTemplate.m_templateItems[sealList[GateDex - 2]];
    }

    /// <summary>
    /// Talent ids changed only through ClearTalent and AddTalent; this list is not saved.
    /// </summary>
    public List<int> gmTalentList = new List<int>();

    public void ClearTalent()
    {
        gmTalentList.Clear();
    }

    public void AddTalent(int tid)
    {
        gmTalentList.Add(tid);
    }

    /// <summary>
    /// Picks three altar offers. An entry qualifies when its LockGate is at most GateDex + 1 and
    /// its talent Type is either not owned or has a next level in typeLvDic. Example: LockGate 3
    /// qualifies from GateDex 2 onward.
    /// </summary>
    public void ResetAltar()
    {
        List<AltarTemplateItem> allAList = new List<AltarTemplateItem>();
        foreach (var item in TemplateData.Instance.altarTemplate.m_templateItems.Values)
        {
            // This lookup happens before the lock check, so every altar entry's Talent must exist
            // in the talent table.
            TalentTemplateItem titem = TemplateData.Instance.talentTemplate.m_templateItems[item.Talent];
            //没到解锁关卡
            if (item.LockGate > GateDex + 1)
                continue;
            TalentTemplateItem ownTItem = ownAltarList.Find(o => o.Type == titem.Type);
            TalentTemplateItem nextTItem;
            //下一个等级找不到了
            if (ownTItem != null && !TemplateData.Instance.talentTemplate.typeLvDic[titem.Type].TryGetValue(ownTItem.Lv + 1, out  nextTItem))
            {
                continue;
            }
            allAList.Add(item);
        }
        int[] arr = Tools.GetIndexRandomNum(0, allAList.Count, 3);
        altarTalentList.Clear();
        foreach (var index in arr)
        {
            altarTalentList.Add(allAList[index].Talent);
        }
        SaveAltarList();
    }

    public void ClearAltar()
    {
        altarTalentList.Clear();
        SaveAltarList();
    }

    public void BuyAltar(int tid)
    {
        // Owning a talent of this Type swaps it for that type's next level, whichever level tid
        // names; if there is no next level, nothing changes. Otherwise the talent is added as
        // given. Example: owning level 1 of a type and buying it gives level 2.
        TalentTemplateItem titem = TemplateData.Instance.talentTemplate.m_templateItems[tid];
        TalentTemplateItem ownTItem = UserMgr.Inst.gameRole.ownAltarList.Find(o => o.Type == titem.Type);
        if (ownTItem != null)
        {
            TalentTemplateItem nextTItem;
            if (TemplateData.Instance.talentTemplate.typeLvDic[titem.Type].TryGetValue(ownTItem.Lv + 1, out nextTItem))
            {
                ownAltarList.Remove(ownTItem);
                ownAltarList.Add(nextTItem);
            }
        }
        else
        {
            ownAltarList.Add(titem);
        }
        SaveOwnAltarList();

    }

    public void ChangeItem(int tid, bool iAdd)
    {
        // Adding appends even if the id is already there. Removing takes out only the first match
        // and does nothing when the id is absent. Both cases save.
        if (iAdd)
        {
            itemList.Add(tid);
        }
        else
        {
            if (itemList.Contains(tid))
            {
                itemList.Remove(tid);
            }
        }
        SaveItemList();
    }

}
