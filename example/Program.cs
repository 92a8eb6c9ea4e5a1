// The host's part, which Unity plays in the game: it builds the scene that the scripts expect, runs
// the frames through the engine stand-in, delivers clicks and prints what would be drawn.
using System;
using System.Collections.Generic;
using EpicToonFX;
using UnityEngine;

/// <summary>
/// Main picks a scene by args[0], builds it from scratch, runs frames and clicks, then prints what
/// is visible. It returns 0, or 2 after printing the usage line.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each RunFrame sets Time.deltaTime to this, about 0.0167 s, so "fx 60" plays one simulated
    /// second.
    /// </summary>
    const float FrameTime = 1f / 60f;

    /// <summary>
    /// BuildShop replaces this list, ShowShopItems fills its items and PrintShop reads it.
    /// </summary>
    static List<ShopItem> shopItems = new List<ShopItem>();

    /// <summary>
    /// Runs once before Main, so the listeners exist before any scene can broadcast;
    /// PlayerLoop.Clear does not touch EventCenter, so they outlive every scene.
    /// </summary>
    static Program()
    {
        EventCenter.AddListener<string>(EventCenterType.HighestPanel_ShowTips, (string tip) => { Console.WriteLine("tip: " + tip); });
        EventCenter.AddListener<bool>(EventCenterType.LoadPanel_ShowWhirl, (bool show) => { Console.WriteLine("whirl: " + (show ? "on" : "off")); });
        // A ShopPanel_ShowItem broadcast refreshes every shop item from the current offers without
        // rebuilding the scene.
        EventCenter.AddListener(EventCenterType.ShopPanel_ShowItem, ShowShopItems);
    }

    public static int Main(string[] args)
    {
        // No arguments give an empty mode, which falls through to the usage line and exit code 2.
        string mode = args.Length > 0 ? args[0] : string.Empty;
        if (mode == "login")
        {
            Transform root = BuildLogin();
            // The first frame runs GameMain.Start, which sets the UI root, reads the guide flag
            // and opens LoginPanel; the guide state printed below depends on this frame having
            // run.
            PlayerLoop.RunFrame(FrameTime);
            // Click names start at args[1], and each click runs one more frame.
            ClickAll(args, 1);
            PrintScreen(root, string.Empty);
            // clip stays null when no Audio file of that name is found, and then an empty music
            // name is printed.
            Console.WriteLine("music: " + AudioMgr.Inst.musicSource.clip?.name + ", guide: " + (GuideManager.Inst.isGuide ? "on" : "off"));
            // Persists the prefs the clicks changed; GuideManager.Init and LoginItem.InitData read
            // them in a later run.
            PlayerPrefs.Save();
        }
        else if (mode == "shop" && args.Length > 1)
        {
            // args[1] is the card type, stored as the gate event value; a non-number makes
            // int.Parse throw FormatException. Click names start at args[2].
            BuildShop(int.Parse(args[1]));
            ClickAll(args, 2);
            PrintShop();
        }
        else if (mode == "fx" && args.Length > 1)
        {
            GameObject[] fx = BuildFx();
            // Counts down from FRAMES, so zero or a negative count runs no frame and prints the
            // starting state.
            for (int i = int.Parse(args[1]); i > 0; i--)
            {
                PlayerLoop.RunFrame(FrameTime);
            }
            Light light = fx[0].GetComponent<Light>();
            // GetComponent gives null once Destroy has taken the Light off its object, and the
            // bool conversion turns that into "removed".
            Console.WriteLine(light ? "light: intensity " + light.intensity : "light: removed");
            Console.WriteLine("pitch: " + fx[1].GetComponent<AudioSource>().pitch);
            Console.WriteLine("local rotation: " + fx[2].transform.rotation);
            Console.WriteLine("world rotation: " + fx[3].transform.rotation);
        }
        else
        {
            Console.WriteLine("usage: login CLICK... | shop TYPE CLICK... | fx FRAMES");
            return 2;
        }
        return 0;
    }

    static void ClickAll(string[] args, int first)
    {
        for (int i = first; i < args.Length; i++)
        {
            Click(args[i]);
        }
    }

    /// <summary>
    /// Clicks the active object of that name, then runs a frame.
    /// </summary>
    public static void Click(string name)
    {
        // Find sees only objects active in the hierarchy, so a button under a hidden panel counts
        // as missing; with duplicate names, the object made first wins.
        GameObject go = GameObject.Find(name);
        UIEventListener listener = go == null ? null : go.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null)
        {
            Console.WriteLine("nothing to click: " + name);
        }
        else
        {
            Console.WriteLine("click: " + name);
            listener.onClick(go);
        }
        // A frame runs even for a failed click, so every name costs exactly one frame.
        PlayerLoop.RunFrame(FrameTime);
    }

    public static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // Setting parent appends to the parent's children, so creation order is the order that
        // Find and PrintScreen walk.
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// The UI root with GameMain and every view; LoginPanel is laid out as its fields and Start
    /// look it up, and the other views are plain panels.
    /// </summary>
    public static Transform BuildLogin()
    {
        // Forgets the previous scene, so Find and the player loop see only objects made from here
        // on.
        PlayerLoop.Clear();
        GameObject root = new GameObject("UIRoot");
        // GameMain.Start runs on the first frame, after the whole tree below exists.
        root.AddComponent<GameMain>();
        GameObject panelObj = Child(root, "LoginPanel");
        LoginPanel panel = panelObj.AddComponent<LoginPanel>();
        panel.mainObj = Child(panelObj, "main");
        panel.newStoryBtn = Child(panel.mainObj, "newStoryBtn");
        panel.oldStoryBtn = Child(panel.mainObj, "oldStoryBtn");
        panel.versionBtn = Child(panel.mainObj, "versionBtn");
        panel.handBookBtn = Child(panel.mainObj, "handBookBtn");
        panel.resetGuideBtn = Child(panel.mainObj, "resetGuideBtn");
        panel.qidaiBtn = Child(panel.mainObj, "qidaiBtn");
        panel.roleObj = Child(panelObj, "role");
        panel.backMainBtn = Child(panel.roleObj, "backMainBtn");
        panel.selectStartBtn = Child(panel.roleObj, "selectStartBtn");
        GameObject scrollObj = Child(panel.roleObj, "scroll");
        panel.scroll = scrollObj.AddComponent<UIScrollView>();
        panel.grid = Child(scrollObj, "grid").AddComponent<UIGrid>();
        GameObject itemObj = Child(panel.roleObj, "roleItem");
        panel.roleItem = itemObj.AddComponent<LoginItem>();
        panel.roleItem.lightObj = Child(itemObj, "light");
        panel.roleItem.lightObj.SetActive(false);
        // The role item stays hidden, which also keeps it out of Find and the player loop.
        itemObj.SetActive(false);
        GameObject mapsObj = Child(panel.roleObj, "selectMap");
        panel.selectMap = mapsObj.transform;
        for (int i = 1; i <= 4; i++)
        {
            GameObject map = Child(mapsObj, "map" + i);
            map.AddComponent<UITexture>();
            // x = i * 200 - 500 spaces the maps 200 apart around the centre: -300, -100, 100 and
            // 300.
            map.transform.localPosition = new Vector3(i * 200f - 500f, 0f, 0f);
            GameObject point = Child(map, "point");
            point.transform.localPosition = new Vector3(0f, 60f, 0f);
            Child(point, "Label").AddComponent<UILabel>().text = "chapter " + i;
            Child(point, "Sprite").AddComponent<UISprite>();
        }
        panel.selectJiantou = Child(panel.roleObj, "arrow").transform;
        AddViews(root);
        return root.transform;
    }

    /// <summary>
    /// A plain, hidden panel under the UI root for each view that is not in this part.
    /// </summary>
    static void AddViews(GameObject root)
    {
        // Values come in declared order. LoginPanel is skipped because BuildLogin makes it with
        // its own script, and BuildShop needs no login view.
        foreach (ViewDefine.ViewID id in Enum.GetValues(typeof(ViewDefine.ViewID)))
        {
            if (id == ViewDefine.ViewID.LoginPanel)
                continue;
            GameObject view = Child(root, id.ToString());
            view.AddComponent<PanelBase>();
            view.SetActive(false);
        }
    }

    /// <summary>
    /// Each active object with its label text, colour, sprite name and position.
    /// </summary>
    static void PrintScreen(Transform t, string indent)
    {
        // Returning here also hides the whole subtree, which matches what activeInHierarchy would
        // show.
        if (!t.gameObject.activeSelf)
            return;
        string line = indent + t.name;
        UIWidget widget = t.GetComponent<UIWidget>();
        if (widget != null)
            line += " " + widget.color;
        if (widget is UILabel label)
            line += " \"" + label.text + "\"";
        if (widget is UISprite sprite)
            line += " sprite " + sprite.spriteName;
        // The test uses the local offset, but the printed position is the world one. A point at
        // local (0, 60) under map1 at (-300, 0) prints at (-300, 60, 0).
        if (t.localPosition.x != 0f || t.localPosition.y != 0f)
            line += " at " + t.position;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            PrintScreen(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// The shop screen's part: a new story for role 1, the offers of that card type, and one
    /// ShopItem with its two CardViews for each offer.
    /// </summary>
    public static List<ShopItem> BuildShop(int type)
    {
        PlayerLoop.Clear();
        // Role 1 starts a new story, which replaces any previous GameRole.
        UserMgr.Inst.InitData(1);
        UserMgr.Inst.hallMgr.gateEventValue = type;
        UserMgr.Inst.gameRole.ResetShopCardBaseDic();
        GameObject root = new GameObject("UIRoot");
        // No GameMain runs here, so the UI root is set by hand for UIMgr.OpenView to find the
        // views.
        UIMgr.Inst.uiRoot = root.transform;
        AddViews(root);
        GameObject shop = Child(root, "ShopPanel");
        shopItems = new List<ShopItem>();
        // One item is made for each current offer. The count is fixed now, so ShowShopItems must
        // never see more offers than this.
        for (int i = 0; i < UserMgr.Inst.gameRole.shopCardBaseDic.Count; i++)
        {
            GameObject go = Child(shop, "item" + i);
            ShopItem item = go.AddComponent<ShopItem>();
            item.buyBtn = Child(go, "buy" + i);
            item.priceGo = Child(go, "price" + i);
            item.priceLabel = Child(item.priceGo, "priceLabel" + i).AddComponent<UILabel>();
            item.saleOut = Child(go, "saleOut" + i);
            item.cardBg = Child(go, "cardBg" + i);
            item.CreatBack(NewCardView(go, "card" + i), NewCardView(go, "cardOc" + i));
            shopItems.Add(item);
        }
        // The items are filled before the frame, so their Awake and Start run with the data
        // already set.
        ShowShopItems();
        PlayerLoop.RunFrame(FrameTime);
        return shopItems;
    }

    static CardView NewCardView(GameObject parent, string name)
    {
        CardView view = Child(parent, name).AddComponent<CardView>();
        view.nameLabel = Child(view.gameObject, name + "Name").AddComponent<UILabel>();
        return view;
    }

    static void ShowShopItems()
    {
        int i = 0;
        foreach (var pair in UserMgr.Inst.gameRole.shopCardBaseDic)
        {
            // Items are paired with offers by enumeration position; more offers than items throws
            // ArgumentOutOfRangeException.
            shopItems[i++].InitData(pair.Key, pair.Value);
        }
    }

    static void PrintShop()
    {
        GameRole role = UserMgr.Inst.gameRole;
        Console.WriteLine("gold: " + role.Gold);
        Console.WriteLine("bag: " + string.Join(", ", role.bagCards.CardList.ConvertAll(o => o.cardTemplateItem.Name)));
        foreach (ShopItem item in shopItems)
        {
            // Whichever of the two card views is active holds the card shown.
            CardView view = item.cardView.gameObject.activeSelf ? item.cardView : item.cardViewOc;
            Console.WriteLine(item.name + ": " + (item.saleOut.activeSelf ? "sold" : view.nameLabel.text + " for " + item.priceLabel.text));
        }
        // Find only sees active objects, so this reports the info panel only if a click opened it.
        if (GameObject.Find(ViewDefine.ViewID.CardInfoPanel.ToString()) != null)
            Console.WriteLine("CardInfoPanel open");
    }

    /// <summary>
    /// A Light with ETFXLightFade, an AudioSource with ETFXPitchRandomizer, and two objects turned
    /// 90 degrees about y with ETFXRotation, one in each space.
    /// </summary>
    public static GameObject[] BuildFx()
    {
        PlayerLoop.Clear();
        GameObject light = new GameObject("light");
        light.AddComponent<Light>();
        light.AddComponent<ETFXLightFade>();
        GameObject audio = new GameObject("audio");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<ETFXPitchRandomizer>();
        GameObject local = new GameObject("local");
        GameObject world = new GameObject("world");
        foreach (GameObject go in new GameObject[] { local, world })
        {
            // Both objects start turned 90 degrees about y and get the same 90-degree turn about
            // x, so only the space makes their printed rotations differ.
            go.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
            ETFXRotation rotation = go.AddComponent<ETFXRotation>();
            rotation.rotateVector = new Vector3(90f, 0f, 0f);
            rotation.rotateSpace = go == local ? ETFXRotation.spaceEnum.Local : ETFXRotation.spaceEnum.World;
        }
        return new GameObject[] { light, audio, local, world };
    }
}
