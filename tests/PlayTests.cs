/*
 * Plays levels of theme 1 and checks the clock, taps, props, modes, result panels and rewards. The
 * clock is the fill of the Canvas/time image, 1 when full, and it loses 1/40 per simulated second
 * once the ready-go is over. Several tests derive their expected fills from that rate. StartLevel
 * goes from the hall through theme 1 into a level. Diff names a difference that is still present,
 * Win finds all differences and expects the win panel, and Scene reads the active scene. Some
 * tests seed LOCAL_INFODATA with JSON per theme to open modes or levels without playing them
 * first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    private static float Fill()
    {
        return Find("Canvas/time").GetComponent<Image>().fillAmount;
    }

    /// <summary>
    /// Gives the n-th of d1 to d4 on the first picture that is still present. ElementAt throws when
    /// fewer than n + 1 are present.
    /// </summary>
    private static string Diff(int n = 0)
    {
        string board = Board;
        return Enumerable.Range(1, 4).Select(i => board + "/TuOne/d" + i).Where(p => Find(p) != null).ElementAt(n);
    }

    private static void StartLevel(int n = 1)
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(n);
    }

    private static void Win()
    {
        FindAll();
        Wait(1);
        Assert.NotNull(Find(Second + "Result_win(Clone)"));
    }

    private static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }

    [Fact]
    public void StartingALevelCostsHealthPlaysReadyGoAndMusicAndNeedsHealth()
    {
        Load("SeekHall");
        OpenTheme(1);
        Tap(Levels + "Levle_item_1(Clone)/play");
        Wait(1);
        Assert.Equal(4, User.getHealthNum());
        Assert.NotNull(Find("Canvas/readygo"));
        Assert.NotNull(Find(Second + "Ready_GO_Ani(Clone)"));
        Assert.Equal(1, Fill());
        Assert.True(Find("Canvas/audio/bgm1(Clone)").GetComponent<AudioSource>().isPlaying);
        Wait(1.5f);
        Assert.Null(Find("Canvas/readygo"));
        Assert.True(Fill() < 1);
        PlayerPrefs.SetInt(LocalDataDefine.LOCAL_KEY_HEALTH, 0);
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME, TimeUtil.GetTimeStamp().ToString());
        Load("SeekHall");
        OpenTheme(1);
        Tap(Levels + "Levle_item_1(Clone)/play");
        Wait(1);
        Assert.NotNull(Find(Second + "healthshop(Clone)"));
        Assert.Equal("SeekHall", Scene);
    }

    [Fact]
    public void FindingEveryDifferenceWinsAndUnlocksTheNextLevel()
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        FindAll();
        Wait(1);
        Assert.NotNull(Find(Second + "Result_win(Clone)"));
        Assert.Equal(1, User.getLastPlayRecord().iscomplect);
        Assert.Equal(2, User.getLocalInfoData()[0].common);
        Assert.Equal(4, User.getHealthNum());
    }

    [Fact]
    public void AWrongTapShakesCostsFiveSecondsVibratesWhenOnAndMarksTheError()
    {
        StartLevel();
        float before = Fill();
        Assert.DoesNotContain("vibrate", Out(() => Tap(Board + "/TuOne", 460, 540)));
        Assert.Equal(before - 5 / 40f, Fill(), 0.01f);
        Assert.NotEqual(Vector3.zero, Find("Canvas/Game_Prefab").transform.localPosition);
        Assert.Equal(new Vector3(100, -100, 0), Find("Canvas/Game_Prefab/Error(Clone)").transform.localPosition);
        Wait(0.6f);
        Assert.Equal(Vector3.zero, Find("Canvas/Game_Prefab").transform.localPosition);
        Assert.Null(Find("Canvas/Game_Prefab/Error(Clone)"));
        Tap("Canvas/menu");
        Tap(Second + "GameMenu(Clone)/shake");
        Tap(Second + "GameMenu(Clone)/close");
        Assert.Contains("vibrate", Out(() => Tap(Board + "/TuOne")));
    }

    [Fact]
    public void RunningOutOfTimeShowsTimeUpThenTheLosePanel()
    {
        PlayerPrefs.SetInt(LocalDataDefine.LOCAL_FIRSTPLAYICE, 0);
        StartLevel();
        Wait(39);
        Assert.Null(Find(Second + "Time_Up_Ani(Clone)"));
        Assert.Contains("[Firebase] level_end level_name=1-1-1 success=0", Out(() => Wait(1)));
        Assert.NotNull(Find(Second + "Time_Up_Ani(Clone)"));
        Assert.Null(Find(Second + "Result_lose(Clone)"));
        Wait(1);
        Assert.NotNull(Find(Second + "Result_lose(Clone)"));
        Assert.Equal(0, Fill());
        Assert.Equal(0, User.getLastPlayRecord().iscomplect);
    }

    [Fact]
    public void MemoryModeMemorizesFlipsAfterThirtySecondsThenFindsOnTheSecondPicture()
    {
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_INFODATA, "[{\"common\":2,\"color\":1,\"memory\":1},{\"common\":1}]");
        Load("SeekHall");
        OpenTheme(1);
        Tap(Levels + "Choose(Clone)/ChooseContent/memory");
        Tap(Second + "memoryGuildTip(Clone)");
        PlayLevel(1);
        Assert.Equal("Canvas/Game_Prefab/1-3-1(Clone)", Board);
        Assert.NotNull(Find(Board + "/TuOne"));
        Assert.Null(Find(Board + "/TuTwo"));
        Wait(28);
        Assert.Null(Find(Board + "/TuTwo"));
        Wait(2);
        Assert.Null(Find(Board + "/TuOne"));
        Assert.NotNull(Find(Board + "/TuTwo"));
        FindAll("TuTwo");
        Wait(1);
        Assert.NotNull(Find(Second + "Result_win(Clone)"));
    }

    [Fact]
    public void TheFindPropRevealsDifferencesAndOpensTheShopWhenNoneAreLeft()
    {
        StartLevel();
        for (int i = 0; i < 3; i++)
        {
            Tap("Canvas/find");
        }
        Assert.Equal("0", Text("Canvas/find/num"));
        Assert.Equal(0, User.getFIndPropNum());
        Wait(1);
        Assert.NotNull(Find(Second + "Result_win(Clone)"));
        Assert.NotNull(Find(Board + "/TuOne/Magnifier_Effect_01(Clone)"));
        Tap(Second + "Result_win(Clone)/replay");
        Wait(2);
        Tap("Canvas/find");
        Assert.NotNull(Find(Second + "findshop(Clone)"));
    }

    [Fact]
    public void IceFreezesTheClockWithACountdownAndTheIceTutorialComesOnce()
    {
        StartLevel();
        Tap("Canvas/ice");
        float frozen = Fill();
        Wait(5);
        Assert.Equal(frozen, Fill());
        Assert.Equal("15", Text("Canvas/ice/cd/Text"));
        Assert.NotNull(Find("Canvas/iceEffect"));
        Assert.Equal("2", Text("Canvas/ice/num"));
        Wait(15.5f);
        Assert.Null(Find("Canvas/ice/cd"));
        Assert.True(Fill() < frozen);
        for (int i = 0; i < 6; i++)
        {
            Tap(Board + "/TuOne");
        }
        Assert.Null(Find(Second + "IcePropTip(Clone)"));
        Wait(1.5f);
        Assert.NotNull(Find(Second + "IcePropTip(Clone)"));
        Assert.NotNull(Find("Canvas/stop"));
        Tap(Second + "IcePropTip(Clone)");
        Assert.NotNull(Find("Canvas/ice/cd"));
        Assert.Equal("1", Text("Canvas/ice/num"));
        Wait(21);
        Assert.Null(Find(Second + "IcePropTip(Clone)"));
    }

    [Fact]
    public void TheFindTipComesAfterFourteenSecondsWithoutAFind()
    {
        StartLevel();
        Wait(10);
        Tap(Diff());
        Wait(13);
        Assert.Null(Find("Canvas/Game_Prefab/FindTip(Clone)"));
        Wait(1.5f);
        Assert.Equal(new Vector3(-286, -115, 0), Find("Canvas/Game_Prefab/FindTip(Clone)").transform.localPosition);
    }

    [Fact]
    public void ThePauseMenuStopsTheClockAndContinuesOrGoesBackToTheTheme()
    {
        StartLevel();
        Tap("Canvas/menu");
        Assert.NotNull(Find("Canvas/stop"));
        float paused = Fill();
        Wait(2);
        Assert.Equal(paused, Fill());
        Tap(Second + "GameMenu(Clone)/close");
        Assert.Null(Find(Second + "GameMenu(Clone)"));
        Wait(1);
        Assert.True(Fill() < paused);
        Tap("Canvas/menu");
        Tap(Second + "GameMenu(Clone)/back");
        Wait(0.7f);
        Assert.Equal("SeekHall", Scene);
        Assert.NotNull(Find(Levels + "Levle_item_1(Clone)/play"));
        Assert.True(ThemeViews.Instance.m_IsThemeView);
    }

    [Fact]
    public void TheResultPanelShowsDotsAndLeadsOnToTheLastModeAndCompletesTheTheme()
    {
        string win = Second + "Result_win(Clone)/";
        // One digit per child of pass: 1 when that child's first child is active. After both
        // normal levels the panel reads 11.
        Func<string> dots = () => string.Concat(Enumerable.Range(0, Find(win + "pass").transform.childCount)
            .Select(i => Find(win + "pass").transform.GetChild(i).GetChild(0).gameObject.activeSelf ? 1 : 0));
        StartLevel();
        Win();
        Assert.Equal("10", dots());
        Assert.Equal("Next level", Text(win + "next/Text"));
        Tap(win + "next");
        Wait(2);
        Assert.Equal("Canvas/Game_Prefab/1-1-2(Clone)", Board);
        Win();
        Assert.Equal("11", dots());
        Assert.Equal("Color mode", Text(win + "next/Text"));
        Tap(win + "replay");
        Wait(2);
        Assert.Null(Find(win));
        Assert.Equal("Canvas/Game_Prefab/1-1-2(Clone)", Board);
        Win();
        // With health at 0, next opens the health shop instead of a level. Once 2 health are
        // added, next leads into color mode.
        User.AddHealth(-User.getHealthNum());
        Tap(win + "next");
        Tap(win + "next");
        Assert.NotNull(Find(Second + "healthshop(Clone)"));
        User.AddHealth(2);
        Tap(win + "next");
        Tap(Second + "colorGuildTip(Clone)");
        Wait(2);
        Assert.Equal("Canvas/Game_Prefab/1-2-1(Clone)", Board);
        Win();
        Assert.Equal("Memory mode", Text(win + "next/Text"));
        Tap(win + "next");
        Tap(Second + "memoryGuildTip(Clone)");
        Wait(32);
        FindAll("TuTwo");
        Wait(1);
        // After memory mode, the last mode, there is no next button, and theme 1 is marked
        // complete.
        Assert.Null(Find(win + "next"));
        Assert.Equal(1, User.geteGameProgress()[0].isComplect);
        Tap(win + "back");
        Wait(0.7f);
        Assert.Equal("SeekHall", Scene);
    }

    [Fact]
    public void TheTreasureBoxGivesKeys()
    {
        StartLevel();
        Win();
        Tap(Second + "Result_win(Clone)/box");
        Assert.Equal("x10", Text(Second + "BoxTip(Clone)/num"));
        Assert.Equal(10, User.getKeyPropNum());
        Assert.NotNull(Find(Second + "Result_win(Clone)/box/openBox"));
    }

    [Fact]
    public void ReviveAfterALossGivesTheFullTimeBackAndTheLevelCanStillBeWon()
    {
        PlayerPrefs.SetInt(LocalDataDefine.LOCAL_FIRSTPLAYICE, 0);
        StartLevel();
        Wait(42);
        Tap(Second + "Result_lose(Clone)/revive");
        Assert.Null(Find(Second + "Result_lose(Clone)"));
        Wait(1);
        Assert.Equal(1 - 1 / 40f, Fill(), 0.01f);
        Win();
    }

    [Fact]
    public void TimeIsCreditedBackNeverBelowZeroAndWrongTapsCostNothingWhileFrozen()
    {
        StartLevel();
        Wait(3);
        Tap(Diff(0));
        Assert.Equal(1, Fill(), 0.01f);
        Wait(15);
        Tap(Diff(0));
        Assert.Equal(0.5f, Fill(), 0.01f);
        Tap(Diff(1));
        Assert.Equal(0.75f, Fill(), 0.01f);
        Tap("Canvas/ice");
        Tap(Board + "/TuOne");
        Wait(20.5f);
        Assert.Equal(0.74f, Fill(), 0.01f);
    }

    [Fact]
    public void AfterAWinTheClockCannotLoseAndAfterALossFindingCannotWin()
    {
        PlayerPrefs.SetInt(LocalDataDefine.LOCAL_FIRSTPLAYICE, 0);
        StartLevel();
        Win();
        Tap("Canvas/menu");
        Tap(Second + "GameMenu(Clone)/close");
        Wait(45);
        Assert.Null(Find(Second + "Time_Up_Ani(Clone)"));
        Assert.Null(Find(Second + "Result_lose(Clone)"));
        Tap(Second + "Result_win(Clone)/replay");
        Wait(2);
        for (int i = 0; i < 8; i++)
        {
            Tap(Board + "/TuOne");
        }
        FindAll();
        Wait(1.5f);
        Assert.NotNull(Find(Second + "Result_lose(Clone)"));
        Assert.Null(Find(Second + "Result_win(Clone)"));
        Assert.Equal(0, User.getLastPlayRecord().iscomplect);
    }

    [Fact]
    public void WinningTheLastCommonLevelUnlocksColorAndALowerLevelUnlocksNothingMore()
    {
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_INFODATA, "[{\"common\":2},{\"common\":1}]");
        StartLevel(2);
        Win();
        Tap(Second + "Result_win(Clone)/back");
        Wait(1);
        PlayLevel(1);
        Win();
        Load("SeekHall");
        InfoDefine info = User.getLocalInfoData()[0];
        Assert.Equal(new[] { 2, 1, 0 }, new[] { info.common, info.color, info.memory });
    }

    [Fact]
    public void TheFirstBoxClaimOfALevelGivesTenKeysOnceTheNextFourAndFromTheFifthOnOne()
    {
        User.AddHealth(1);
        StartLevel();
        Win();
        Tap(Second + "Result_win(Clone)/box");
        Tap(Second + "Result_win(Clone)/box");
        Assert.Equal(10, User.getKeyPropNum());
        StartLevel();
        Win();
        Tap(Second + "Result_win(Clone)/box");
        Assert.Equal("x4", Text(Second + "BoxTip(Clone)/num"));
        Assert.Equal(14, User.getKeyPropNum());
        for (int claim = 3; claim <= 6; claim++)
        {
            StartLevel();
            Win();
            Tap(Second + "Result_win(Clone)/box");
        }
        Assert.Equal("x1", Text(Second + "BoxTip(Clone)/num"));
        Assert.Equal(21, User.getKeyPropNum());
    }
}
