/*
 * Runs the start screen, showing either the main menu or the role-selection view, and opens the
 * hall from either one. OnRefreshView shows role selection when UserMgr already holds a gameRole
 * and the main menu otherwise. Start creates one LoginItem per role template under the grid and
 * caches each map child of selectMap into four parallel lists, which SelectRole then indexes by
 * the chosen role's chapter. Starting a story calls UserMgr.InitData and then OpenHallPanel, which
 * loads a map texture before opening the hall and closing this panel.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class LoginPanel : PanelBase
{
    public GameObject mainObj;
    public GameObject roleObj;
    public GameObject qidaiBtn;
    public GameObject newStoryBtn;
    public GameObject oldStoryBtn;
    public GameObject versionBtn;
    public GameObject handBookBtn;     //图鉴
    public GameObject resetGuideBtn;
    public GameObject backMainBtn;
    public LoginItem roleItem;
    public UIScrollView scroll;
    public UIGrid grid;
    public GameObject selectStartBtn;
    /// <summary>
    /// Holds one item per role template, and each item's GameObject name is its role Id, so lookups
    /// match on name.
    /// </summary>
    List<LoginItem> itemList = new List<LoginItem>();
    /// <summary>
    /// These four lists run in parallel: index i comes from child i of selectMap and stands for
    /// chapter i + 1.
    /// </summary>
    List<UITexture> mapList = new List<UITexture>();
    List<Vector3> mapPointList = new List<Vector3>();
    List<UILabel> mapNameList = new List<UILabel>();
    List<UISprite> mapIconList = new List<UISprite>();
    /// <summary>
    /// Stays null until SelectRole first runs, and ClickSelectStartBtn reads it without a check.
    /// </summary>
    LoginItem nowSelectRole;
    public Transform selectJiantou;
    public Transform selectMap;

    private void Awake()
    {
        UIEventListener.Get(qidaiBtn).onClick = Qidai;
    }
    protected override void OnRefreshView(params object[] args)
    {
        base.OnRefreshView(args);
        // Keeps the existing role selected by passing its Tid, so the main menu is skipped.
        if (UserMgr.Inst.gameRole != null)
        {
            roleObj.SetActive(true);
            InitSelectRole(UserMgr.Inst.gameRole.Tid);
            mainObj.SetActive(false);
        }
        else
        {
            ShowMainObj();
        }
        AudioMgr.Inst.PlayMusic("bgm_loading", true);
    }
    void Start()
    {
        UIEventListener.Get(newStoryBtn).onClick = ClickNewStoryBtn;
        UIEventListener.Get(oldStoryBtn).onClick = ClickOldStoryBtn;
        UIEventListener.Get(versionBtn).onClick = ClickVersionBtn;
        UIEventListener.Get(handBookBtn).onClick = ClickHandBookBtn;
        UIEventListener.Get(backMainBtn).onClick = ClickBackMainBtn;
        UIEventListener.Get(selectStartBtn).onClick = ClickSelectStartBtn;
        UIEventListener.Get(resetGuideBtn).onClick = ClickResetGuideBtn;
        // Every child must have a "point" child holding "Label" and "Sprite" children, otherwise
        // the Find chain throws.
        for (int i = 0; i < selectMap.childCount; i++)
        {
            var item = selectMap.GetChild(i);
            mapList.Add(item.GetComponent<UITexture>());
            var point = item.Find("point");
            mapPointList.Add(point.position);
            mapNameList.Add(point.Find("Label").GetComponent<UILabel>());
            mapIconList.Add(point.Find("Sprite").GetComponent<UISprite>());
        }
        foreach (var temp in TemplateData.Instance.roleTemplate.m_templateItems.Values)
        {
            LoginItem loginItem = Instantiate(roleItem);
            var itemObj = loginItem.gameObject;
            var itemTrans = itemObj.transform;
            itemTrans.parent = grid.transform;
            itemTrans.localScale = Vector3.one;
            // OnClickRole and SelectRole find items by this name, so it must stay the template Id.
            itemObj.name = temp.Id.ToString();
            itemObj.SetActive(true);
            loginItem.InitData(temp.Id);
            itemList.Add(loginItem);
            UIEventListener.Get(itemObj).onClick = OnClickRole;
        }
        grid.Reposition();
    }

    void OpenHallPanel()
    {
        EventCenter.Broadcast(EventCenterType.LoadPanel_ShowWhirl, true);
        // The map name comes from the current role's chapter template, so gameRole must be set
        // before this runs.
        string map = TemplateData.Instance.chapterTemplate.m_templateItems[UserMgr.Inst.gameRole.Chapter].Map;
        string path = GameConfig.mapPath + map + "/" + GameConfig.mapFirstName + "2" + ".png";
        // The panel closes and the loading whirl hides only inside the HallPanel open callback,
        // which runs after the texture has loaded.
        ResMgr.Inst.LoadTexture(path, (object objPrefab) =>
        {
            UIMgr.Inst.OpenView(ViewDefine.ViewID.HallPanel, () =>
            {
                Close();
                EventCenter.Broadcast(EventCenterType.LoadPanel_ShowWhirl, false);
            });
        }, true);
    }
    void Qidai(GameObject go)
    {
        EventCenter.Broadcast(EventCenterType.HighestPanel_ShowTips, "敬请期待");
    }
    void ShowMainObj()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a stored nonzero "tid" counts as an
        // old save unless a stored "life" equals 0.
        bool hasOldData = PlayerPrefs.GetInt("tid") != 0;
        if (hasOldData && PlayerPrefs.HasKey("life") && PlayerPrefs.GetInt("life") == 0)
        {
            hasOldData = false;
        }
        oldStoryBtn.SetActive(hasOldData);
        mainObj.SetActive(true);
        roleObj.SetActive(false);
    }

    void ClickNewStoryBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.OpenUI);

        roleObj.SetActive(true);
        InitSelectRole(0);
        mainObj.SetActive(false);
    }
    void ClickOldStoryBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.Click);
        UserMgr.Inst.InitData(0);
        OpenHallPanel();
    }

    void ClickVersionBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.OpenUI);
        UIMgr.Inst.OpenView(ViewDefine.ViewID.GmEventPanel);
    }

    void ClickHandBookBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.OpenUI);
        UIMgr.Inst.OpenView(ViewDefine.ViewID.HandBookPanel);
    }

    void ClickResetGuideBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.Click);
        // The stored "overGuide" key is deleted before GuideManager.Init runs, so Init reads the
        // prefs without it.
        PlayerPrefs.DeleteKey("overGuide");
        GuideManager.Inst.Init();
    }
    void ClickSelectStartBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.Click);
        // nowSelectRole is set because role selection always goes through InitSelectRole before
        // this button can show.
        UserMgr.Inst.InitData(nowSelectRole.tid);
        OpenHallPanel();
    }
    public void InitSelectRole(int tid)
    {
        // A tid of 0 falls back to role 1, and an item named "1" must exist or SelectRole
        // dereferences null.
        if (tid == 0)
        {
            tid = 1;
        }
        SelectRole(tid.ToString());
    }
    void OnClickRole(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.Click);
        var tName = go.name;
        // Clicking a locked role only shows the tip and keeps the selection. Clicking an open role
        // selects it.
        bool isOpen = itemList.Find((o) => { return o.transform.name == tName; }).iOpen;
        if (!isOpen)
        {
            Qidai(null);
            return;
        }
        SelectRole(tName);
    }

    void SelectRole(string tName)
    {
        // The previous highlight is turned off before the new item is found, so only one item
        // stays lit.
        if (nowSelectRole != null)
        {
            nowSelectRole.ShowLight(false);
        }
        nowSelectRole = itemList.Find((o) => { return o.transform.name == tName; });
        nowSelectRole.ShowLight(true);
        int chapter = nowSelectRole.chapter;
        // Chapters 1 to 3 map to points 0 to 2; any chapter above 3 maps to point 3. For example,
        // chapter 3 gives index 2, and chapter 0 would give -1 and fail.
        int mapIndex = chapter > 3 ? 3 : chapter - 1;
        selectJiantou.transform.position = mapPointList[mapIndex];
        // For example, with chapter 2, map 0 turns white with a green name and "ui_xingxing", map
        // 1 turns white with a gray name and "icon_02", and later maps turn black with a gray
        // name.
        for (int i = 0; i < mapList.Count; i++)
        {
            int mapChapter = i + 1;
            if (chapter >= mapChapter)
            {
                mapList[i].color = Color.white;
            }
            else
            {
                mapList[i].color = Color.black;
            }
            if (chapter > mapChapter)
            {
                mapNameList[i].color = Color.green;
                mapIconList[i].spriteName = "ui_xingxing";
            }
            else
            {
                mapNameList[i].color = Color.gray;
                mapIconList[i].spriteName = "icon_02";
            }
        }
    }
    void ClickBackMainBtn(GameObject go)
    {
        AudioMgr.Inst.PlayAudio(UIAudioType.OpenUI);
        // Hides role selection, and ShowMainObj then recomputes whether the old-story button is
        // shown.
        roleObj.SetActive(false);
        ShowMainObj();
    }
}
