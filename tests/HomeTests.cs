/*
 * Covers the home screen's buttons and best-score label. Every test starts from a reset engine and
 * a fresh, fully wired home screen. That screen gets its first frame while time is paused, so
 * Start runs and the tests can check what Start and OnEnable leave behind. Console output is
 * captured to check the scene load and the store link.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class HomeTests
{
    readonly HomeController home;

    public HomeTests()
    {
        Engine.Reset();
        var screen = new GameObject("Home");
        // The screen is kept inactive until every field is set, because its Awake and OnEnable run
        // at SetActive(true).
        screen.SetActive(false);
        home = screen.AddComponent<HomeController>();
        home.SumHiScore = new GameObject("SumHiScore").AddComponent<Text>();
        home.SoundOn = new Sprite();
        home.SoundOff = new Sprite();
        home.BtnSound = new GameObject("BtnSound", typeof(Image));
        home.PanelSetting = new GameObject("PanelSetting");
        home.PanelSetting.SetActive(false);
        screen.SetActive(true);
        // Pausing before the first frame lets the fourth test check that start-up sets the time
        // scale back to 1.
        Time.timeScale = 0;
        Engine.Step(0.02f);
    }

    [Fact]
    public void BestScoreShowsSavedHiScoreAndRefreshesWhenShownAgain()
    {
        Assert.Same(home, HomeController.Ins);
        // The label shows "0" because Engine.Reset cleared every saved pref.
        Assert.Equal("0", home.SumHiScore.text);
        PlayerPrefs.SetInt("HiScore", 120);
        home.gameObject.SetActive(false);
        // Turning the screen off and on sends OnEnable again, which rereads HiScore, so the label
        // shows 120.
        home.gameObject.SetActive(true);
        Assert.Equal("120", home.SumHiScore.text);
    }

    [Fact]
    public void SoundButtonFlipsPrefAndSpriteAndBack()
    {
        home.BtnSoundOnClick();
        Assert.Equal(1, PlayerPrefs.GetInt("OnSound"));
        Assert.Same(home.SoundOff, home.BtnSound.GetComponent<Image>().sprite);
        home.BtnSoundOnClick();
        Assert.Equal(0, PlayerPrefs.GetInt("OnSound"));
        Assert.Same(home.SoundOn, home.BtnSound.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SettingButtonShowsThenHidesPanel()
    {
        home.BtnSettingOnClick();
        Assert.True(home.PanelSetting.activeSelf);
        home.BtnSettingOnClick();
        Assert.False(home.PanelSetting.activeSelf);
    }

    [Fact]
    public void PlayLoadsStateRateOpensStoreAndStartClearsPause()
    {
        Assert.Equal(1, Time.timeScale);
        new GameObject("API").AddComponent<API>().Infor.info.package = "com.example.tank";

        // Console is redirected to capture the LoadScene and OpenURL lines, and the finally block
        // puts it back even if a call throws.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            home.BtnPlayOnClick();
            home.BtnRateOnClick();
        }
        finally
        {
            Console.SetOut(console);
        }
        // Carriage returns are stripped so the comparison does not depend on the platform's line
        // ending.
        Assert.Equal("LoadScene State\nOpenURL https://play.google.com/store/apps/details?id=com.example.tank\n",
            output.ToString().Replace("\r", ""));
    }
}
