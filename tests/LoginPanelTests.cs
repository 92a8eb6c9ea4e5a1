/*
 * Drives the login scene that Program.BuildLogin builds by clicking objects by name through
 * Program.Click. After each step it checks which objects are shown, the tips and loading-whirl
 * events caught by two listeners, saved preferences and the music. Save and GameRoleTests.Fresh
 * set up the saved story a test starts from. One test runs the built example as separate processes
 * to show that a started story survives between runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LoginPanelTests
{
    /// <summary>
    /// Filled by listeners added once; Open clears it so each test sees only its own tips and whirl
    /// changes.
    /// </summary>
    static List<string> events = new List<string>();

    static LoginPanelTests()
    {
        EventCenter.AddListener<string>(EventCenterType.HighestPanel_ShowTips, (string tip) => { events.Add(tip); });
        EventCenter.AddListener<bool>(EventCenterType.LoadPanel_ShowWhirl, (bool show) => { events.Add("whirl " + show); });
    }

    /// <summary>
    /// The example's scene over what is saved now, after its first frame.
    /// </summary>
    static void Open()
    {
        UserMgr.Inst.gameRole = null;
        events.Clear();
        Program.BuildLogin();
        // One frame runs so the scene's start-up code has happened before any check or click.
        PlayerLoop.RunFrame(1f / 60f);
    }

    static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }

    static bool Lit(string role)
    {
        // A role button counts as selected when its child named light is active.
        return GameObject.Find(role).transform.Find("light").gameObject.activeSelf;
    }

    static Transform Map(int index)
    {
        return GameObject.Find("selectMap").transform.GetChild(index);
    }

    static Vector3 Arrow()
    {
        return GameObject.Find("arrow").transform.position;
    }

    static void Save(int tid, int chapter)
    {
        GameRoleTests.Fresh();
        PlayerPrefs.SetInt("tid", tid);
        PlayerPrefs.SetInt("chapter", chapter);
    }

    [Fact]
    public void OpeningPlaysTheMusicAndStartsTheTutorial()
    {
        GameRoleTests.Fresh();
        // The clip is cleared first, so the bgm_loading check proves the opening set it.
        AudioMgr.Inst.musicSource.clip = null;
        Open();
        AudioSource music = AudioMgr.Inst.musicSource;
        Assert.True(music.isPlaying && music.loop);
        Assert.Equal("bgm_loading", music.clip.name);
        Assert.True(GuideManager.Inst.isGuide);
        Assert.True(Shown("newStoryBtn"));
        Assert.False(Shown("oldStoryBtn") || Shown("role"));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(0, false)]
    [InlineData(-1, true)]
    public void ContinueShowsForASavedStoryWithLives(int life, bool shown)
    {
        Save(1, 1);
        // Life -1 leaves the life key unsaved; that still shows Continue, as 2 lives do, while 0
        // lives hides it.
        if (life >= 0)
            PlayerPrefs.SetInt("life", life);
        Open();
        Assert.Equal(shown, Shown("oldStoryBtn"));
    }

    [Fact]
    public void NewStoryShowsRoleSelectWithTheFirstRole()
    {
        GameRoleTests.Fresh();
        Open();
        Program.Click("newStoryBtn");
        Assert.False(Shown("main"));
        Transform grid = GameObject.Find("grid").transform;
        Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name));
        Assert.True(Lit("1"));
        Assert.False(Lit("2") || Lit("3"));
        Assert.Equal(Color.white, Map(0).GetComponent<UITexture>().color);
        Assert.Equal(Color.black, Map(1).GetComponent<UITexture>().color);
        Assert.Equal(Map(0).Find("point").position, Arrow());
    }

    [Fact]
    public void ARoleThatCannotBePlayedOnlyShowsTheTip()
    {
        GameRoleTests.Fresh();
        Open();
        Program.Click("newStoryBtn");
        Program.Click("3");
        Assert.Equal(new[] { "敬请期待" }, events);
        Assert.True(Lit("1"));
        Assert.False(Lit("3"));
    }

    [Fact]
    public void APlayableRoleIsSelected()
    {
        Save(2, 2);
        Open();
        Program.Click("newStoryBtn");
        Program.Click("2");
        Assert.True(Lit("2"));
        Assert.False(Lit("1"));
        Assert.Equal(Color.white, Map(1).GetComponent<UITexture>().color);
        Assert.Equal(Map(1).Find("point").position, Arrow());
    }

    [Fact]
    public void ChapterThreePointsAtTheThirdMap()
    {
        Save(1, 3);
        Open();
        Program.Click("newStoryBtn");
        Assert.Equal(Map(2).Find("point").position, Arrow());
        // With chapter 3 saved, maps up to the third are white and the arrow is on the third. The
        // first two share a green label and ui_xingxing, and the third has a gray label and
        // icon_02.
        Assert.Equal(new[] { Color.white, Color.white, Color.white, Color.black }, Enumerable.Range(0, 4).Select(i => Map(i).GetComponent<UITexture>().color));
        Assert.Equal(new[] { Color.green, Color.green, Color.gray }, Enumerable.Range(0, 3).Select(i => Map(i).Find("point").Find("Label").GetComponent<UILabel>().color));
        Assert.Equal(new[] { "ui_xingxing", "ui_xingxing", "icon_02" }, Enumerable.Range(0, 3).Select(i => Map(i).Find("point").Find("Sprite").GetComponent<UISprite>().spriteName));
    }

    [Fact]
    public void StartSavesANewStoryAndOpensTheHall()
    {
        GameRoleTests.Fresh();
        Open();
        Program.Click("newStoryBtn");
        Program.Click("2");
        Program.Click("selectStartBtn");
        Assert.Equal(2, UserMgr.Inst.gameRole.Tid);
        Assert.Equal(2, PlayerPrefs.GetInt("tid"));
        string map = TemplateData.Instance.chapterTemplate.m_templateItems[UserMgr.Inst.gameRole.Chapter].Map;
        // The texture for the role's chapter map must load, its path built from the chapter
        // template's Map name and GameConfig.
        Assert.NotNull(Resources.Load<Texture2D>(GameConfig.mapPath + map + "/" + GameConfig.mapFirstName + "2.png"));
        // The whirl is shown once and hidden once around the move to the hall.
        Assert.Equal(new[] { "whirl True", "whirl False" }, events);
        Assert.True(Shown("HallPanel"));
        Assert.False(Shown("LoginPanel"));
    }

    [Fact]
    public void ContinueResumesTheSavedStory()
    {
        GameRoleTests.Fresh();
        UserMgr.Inst.InitData(2);
        UserMgr.Inst.gameRole.Gold = 77;
        Open();
        Program.Click("oldStoryBtn");
        Assert.Equal(new[] { 2, 77 }, new[] { UserMgr.Inst.gameRole.Tid, UserMgr.Inst.gameRole.Gold });
        Assert.Equal(new[] { "whirl True", "whirl False" }, events);
        Assert.True(Shown("HallPanel"));
        Assert.False(Shown("LoginPanel"));
    }

    static string Run(params string[] args)
    {
        // Runs Example.dll under dotnet with the given arguments, the scene and then the buttons
        // to click, and returns its standard output; a nonzero exit fails the test.
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
        foreach (string arg in args)
            start.ArgumentList.Add(arg);
        using (Process process = Process.Start(start))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }

    [Fact]
    public void ASecondRunAfterStartShowsContinue()
    {
        // The preferences file is deleted before and after, so these runs start empty and leave
        // nothing behind; the second run must save for the third to show Continue.
        string prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        File.Delete(prefs);
        Assert.DoesNotContain("oldStoryBtn", Run("login"));
        Assert.Contains("HallPanel", Run("login", "newStoryBtn", "selectStartBtn"));
        Assert.Contains("oldStoryBtn", Run("login"));
        File.Delete(prefs);
    }

    [Fact]
    public void MainMenuButtonsDoTheirJobs()
    {
        GameRoleTests.Fresh();
        // With overGuide saved the tutorial does not start; resetGuideBtn deletes the key and
        // starts it again.
        PlayerPrefs.SetInt("overGuide", 1);
        Open();
        Assert.False(GuideManager.Inst.isGuide);
        Program.Click("resetGuideBtn");
        Assert.False(PlayerPrefs.HasKey("overGuide"));
        Assert.True(GuideManager.Inst.isGuide);
        Program.Click("versionBtn");
        Assert.True(Shown("GmEventPanel"));
        Program.Click("handBookBtn");
        Assert.True(Shown("HandBookPanel"));
        Program.Click("qidaiBtn");
        Assert.Equal(new[] { "敬请期待" }, events);
        Program.Click("newStoryBtn");
        Program.Click("backMainBtn");
        Assert.True(Shown("newStoryBtn"));
        Assert.False(Shown("role"));
    }
}
