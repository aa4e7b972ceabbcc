/*
 * Plays the hall scene as a fresh install and checks what it shows and stores. The areas covered
 * are theme cards, keys and unlocking, the mode and level lists, likes through a local SeekServer,
 * settings, the four shops, timed tips, the back key, health recovery and the login counter. The
 * helpers build on GameTest. Serve starts a server on a free port, and Until polls for server
 * results while stepping frames. Back presses Escape, and Rewind moves the saved health timestamp
 * into the past. ThemeX reads the theme panel's x, which the tests expect to be 720 once the theme
 * view has slid away and -1 while it is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class HallTests : GameTest
{
    /// <summary>
    /// Mode buttons (normal, color, memory) sit under the Choose clone inside the level list.
    /// </summary>
    private const string Modes = Levels + "Choose(Clone)/ChooseContent/";

    /// <summary>
    /// Binding to port 0 lets the system choose a free port, which is released and handed to the
    /// server. The caller owns the returned server and must Stop it.
    /// </summary>
    private static SeekServer Serve()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        SeekServer server = new SeekServer(port);
        server.Start();
        AppConst.CheckUpdate_Url = "http://localhost:" + port + "/";
        return server;
    }

    /// <summary>
    /// Up to 1000 rounds of a 5 ms sleep plus one frame give the server's replies real time to
    /// arrive. The condition is checked once more at the end, so a timeout fails the test.
    /// </summary>
    private static void Until(Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Thread.Sleep(5);
            PlayerLoop.Step();
        }
        Assert.True(done());
    }

    private static void Back()
    {
        PlayerLoop.Key(KeyCode.Escape);
        PlayerLoop.Step();
    }

    private static void Win()
    {
        FindAll();
        Wait(1);
    }

    private static bool On(string path)
    {
        return Find(path).GetComponent<UnityEngine.UI.Toggle>().isOn;
    }

    /// <summary>
    /// Shifts the stored health timestamp back by whole or part recovery periods. If
    /// m_RecoverSeconds were 600, Rewind(1.5) would move it 900 seconds earlier; the cast drops any
    /// fraction of a second.
    /// </summary>
    private static void Rewind(double periods)
    {
        long time = long.Parse(PlayerPrefs.GetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME));
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME, (time - (long)(periods * TimeHealth.m_RecoverSeconds)).ToString());
    }

    private static float ThemeX
    {
        get { return Find("Canvas/Theme").transform.localPosition.x; }
    }

    [Fact]
    public void HallShowsThemesKeysAndMenuSeedsRecordsAndAsksOnTheThirdStart()
    {
        Load("SeekHall");
        Assert.Equal("Forest Walk", Text(Cards + "theme_item_1(Clone)/name"));
        Assert.Equal("By Mo", Text(Cards + "theme_item_2(Clone)/zuozhe"));
        Assert.Null(Find(Cards + "theme_item_1(Clone)/lock"));
        Assert.NotNull(Find(Cards + "theme_item_2(Clone)/lock"));
        Assert.Equal("0", Text("Canvas/Hall/key/num"));
        Assert.NotNull(Find("Canvas/Hall/list/Theme_Content/QuickMenu(Clone)/MenuItem/QuickStarBtn"));
        Load("SeekHall");
        Assert.Equal("0%", Text(Cards + "theme_item_2(Clone)/progressText"));
        // Records print as theme-model-level-time: two normal levels, one color and one memory
        // level for theme 1, and one level of each mode for theme 2.
        Assert.Equal("1-1-1-0 1-1-2-0 1-2-1-0 1-3-1-0 2-1-1-0 2-2-1-0 2-3-1-0", string.Join(" ", User.getGamePlayTimes().Select(t => t.theme + "-" + t.model + "-" + t.level + "-" + t.time)));
        Assert.Null(Find(Second + "TipsDialog(Clone)"));
        Load("SeekHall");
        Assert.Equal("Tell you when your health is full again?", Text(Second + "TipsDialog(Clone)/Text"));
        Tap(Second + "TipsDialog(Clone)/ok");
        Assert.Null(Find(Second + "TipsDialog(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_NOTIFICATION));
    }

    [Fact]
    public void ContinuePromptResumesTheLastUnfinishedLevel()
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        Win();
        Load("SeekHall");
        // This prompt appears right after the win and is dismissed before level 2 is started.
        Tap(Second + "ContinuTip(Clone)/close");
        OpenTheme(1);
        PlayLevel(2);
        Load("SeekHall");
        Assert.Equal("Forest Walk", Text(Second + "ContinuTip(Clone)/name"));
        Tap(Second + "ContinuTip(Clone)/continue");
        Wait(1);
        Assert.Equal("Canvas/Game_Prefab/1-1-2(Clone)", Board);
    }

    [Fact]
    public void KeysUnlockAThemeOrTellHowManyAreMissing()
    {
        Load("SeekHall");
        OpenTheme(2);
        Assert.Equal("You need 10 more keys", Text(Second + "KeyTip(Clone)/Text"));
        User.AddKeyProp(12);
        Load("SeekHall");
        Assert.Equal("12", Text("Canvas/Hall/key/num"));
        OpenTheme(2);
        Tap(Second + "LockViews(Clone)/ok");
        Assert.Equal("2", Text("Canvas/Hall/key/num"));
        Assert.NotNull(Find(Second + "LockSuceess(Clone)"));
        Assert.Equal(0, Find(Cards + "theme_item_2(Clone)").transform.localPosition.x);
        Load("SeekHall");
        Assert.Null(Find(Cards + "theme_item_2(Clone)/lock"));
        Assert.Equal(2, User.getKeyPropNum());
        OpenTheme(2);
        Assert.Equal("City Lights", Text("Canvas/Theme/intro/Title"));
    }

    [Fact]
    public void ThemeLevelsByModeWithTipsGuidesAndWaysBack()
    {
        User.AddKeyProp(10);
        Load("SeekHall");
        OpenTheme(2);
        Tap(Second + "LockViews(Clone)/ok");
        OpenTheme(2);
        // Color and memory are still locked here, so each tap opens its own tip, and both tips
        // stay open together.
        Tap(Modes + "color");
        Tap(Modes + "memory");
        Assert.NotNull(Find(Second + "colorTip(Clone)"));
        Assert.NotNull(Find(Second + "memoryTip(Clone)"));
        Assert.NotNull(Find(Levels + "Levle_item_1(Clone)/play"));
        Assert.Null(Find(Modes + "normal/lock"));
        Tap("Canvas/Theme/back");
        Wait(0.5f);
        Assert.Equal(720, ThemeX);
        OpenTheme(1);
        // Tapping the cover of a level not yet reached opens a lock tip instead of starting the
        // level.
        Tap(Levels + "Levle_item_2(Clone)/meng");
        Assert.NotNull(Find(Second + "lockTip(Clone)"));
        PlayLevel(1);
        Win();
        Tap(Second + "Result_win(Clone)/next");
        Wait(2.5f);
        Win();
        Tap(Second + "Result_win(Clone)/back");
        Wait(1);
        // Winning both normal levels opens color mode. Its first tap shows a guide tip and leaves
        // the button pressed.
        Tap(Modes + "color");
        Assert.NotNull(Find(Second + "colorGuildTip(Clone)"));
        Assert.NotNull(Find(Modes + "color/pressed"));
        Tap(Second + "colorGuildTip(Clone)");
        PlayLevel(1);
        Win();
        Tap(Second + "Result_win(Clone)/back");
        Wait(1);
        Tap(Modes + "memory");
        Assert.NotNull(Find(Second + "memoryGuildTip(Clone)"));
        // Back closes only the guide tip and leaves the theme view open. The color guide is not
        // shown a second time.
        Back();
        Wait(0.5f);
        Assert.Null(Find(Second + "memoryGuildTip(Clone)"));
        Assert.NotEqual(720, ThemeX);
        Tap(Modes + "color");
        Assert.Null(Find(Second + "colorGuildTip(Clone)"));
        // With no popup left, Back closes the theme view itself.
        Back();
        Wait(0.5f);
        Assert.Equal(720, ThemeX);
        OpenTheme(1);
        Assert.Equal(-1, ThemeX);
        // A touch moving right from x 100 to x 400 also closes the theme view.
        PlayerLoop.Touch(100, TouchPhase.Began);
        PlayerLoop.Step();
        PlayerLoop.Touch(400, TouchPhase.Moved);
        PlayerLoop.Step();
        PlayerLoop.Touch(400, TouchPhase.Ended);
        Wait(0.5f);
        Assert.Equal(720, ThemeX);
        // Dragging the list from (100, 200) to (40, 200) logs the move (-60, 0), which is end
        // minus start.
        string log = Out(() => PlayerLoop.Drag(Find("Canvas/Theme/list"), new Vector2(100, 200), new Vector2(40, 200)));
        Assert.Contains("hhhhhhhhhhhhh:(-60.0, 0.0)", log);
    }

    [Fact]
    public void LikeAndUnlikeAThemeThroughTheServer()
    {
        SeekServer server = Serve();
        try
        {
            // Start plus one frame replaces Load here, so the like request can be awaited without
            // a fixed wait first.
            PlayerLoop.Start("SeekHall");
            PlayerLoop.Step();
            OpenTheme(1);
            Until(() => Find("Canvas/Theme/intro/muzhihui") != null);
            Assert.Equal("0", Text("Canvas/Theme/intro/Text"));
            Assert.Equal("0", Text(Cards + "theme_item_1(Clone)/Text"));
            // A like raises the count to 1 in the intro and on the hall card, and the muzhihui
            // object gives way to muzhihong.
            Tap("Canvas/Theme/intro/muzhihui");
            Until(() => Text("Canvas/Theme/intro/Text") == "1");
            Assert.NotNull(Find("Canvas/Theme/intro/muzhihong"));
            Assert.Equal("1", Text(Cards + "theme_item_1(Clone)/Text"));
            Wait(0.6f);
            // onClickGoode(1) is called directly, not through a tap, and the test then waits for
            // the zan object to appear.
            ThemeViews.Instance.onClickGoode(1);
            Until(() => Find("Canvas/Theme/intro/zan") != null);
            // After a reload the hall card still shows the liked state and count from the server,
            // and theme 2 still shows 0.
            Load("SeekHall");
            Until(() => Find(Cards + "theme_item_1(Clone)/muzhihong") != null);
            Assert.Equal("1", Text(Cards + "theme_item_1(Clone)/Text"));
            Assert.Equal("0", Text(Cards + "theme_item_2(Clone)/Text"));
            OpenTheme(1);
            // Tapping muzhihong takes the like back, and both the intro and a reloaded hall card
            // return to 0.
            Tap("Canvas/Theme/intro/muzhihong");
            Until(() => Text("Canvas/Theme/intro/Text") == "0");
            Assert.NotNull(Find("Canvas/Theme/intro/muzhihui"));
            Load("SeekHall");
            Until(() => Find(Cards + "theme_item_1(Clone)/muzhihui") != null);
            Assert.Equal("0", Text(Cards + "theme_item_1(Clone)/Text"));
        }
        finally
        {
            // The server is stopped in finally, so a failed assert does not leave its port bound
            // for later tests.
            server.Stop();
        }
    }

    [Fact]
    public void SettingsAreSavedAppliedAndKeptWithAboutHelpAndRate()
    {
        Load("SeekHall");
        Tap("Canvas/Hall/setting");
        Assert.NotNull(Find("Canvas/Setting/bigbg"));
        string log = Out(() =>
        {
            Tap("Canvas/Setting/music");
            Tap("Canvas/Setting/sound");
            Tap("Canvas/Setting/shake");
            Tap("Canvas/Setting/tip");
            Tap("Canvas/Setting/help");
            Tap("Canvas/Setting/score");
        });
        Assert.Contains("[Handheld] vibrate", log);
        Assert.Contains("[Application] open mailto:support@feedback.example", log);
        Assert.Contains("setData(android.net.Uri.parse(market://details?id=com.google.android.apps.maps))", log);
        Assert.Contains(".startActivity(android.content.Intent)", log);
        // The first AudioSource on [Audio] plays music and the second plays effects; both drop to
        // volume 0, and the effect setting is saved as 0.
        AudioSource[] audio = Find("[Audio]").GetComponents<AudioSource>();
        Assert.Equal(0, audio[0].volume);
        Assert.Equal(0, audio[1].volume);
        Assert.Equal(0, PlayerPrefs.GetFloat(LocalDataDefine.LOCAL_KEY_EFFECT));
        Assert.True(GameSet.m_gameShakeState);
        Tap("Canvas/Setting/about");
        Assert.NotNull(Find(Second + "About(Clone)"));
        Tap("Canvas/Setting/close");
        Wait(0.7f);
        Assert.Null(Find("Canvas/Setting/bigbg"));
        // The health tip does not appear on the frame of the tap; another test finds it after 2.5
        // seconds.
        Tap("Canvas/Hall/healthtip");
        Assert.Null(Find(Second + "healthTip(Clone)"));
        // After a reload, each toggle shows the saved state. Turning music back on restores volume
        // 5 and saves 5.
        Load("SeekHall");
        Assert.False(On("Canvas/Setting/music"));
        Assert.False(On("Canvas/Setting/sound"));
        Assert.True(On("Canvas/Setting/shake"));
        Assert.False(On("Canvas/Setting/tip"));
        Tap("Canvas/Setting/music");
        Assert.Equal(5, Find("[Audio]").GetComponents<AudioSource>()[0].volume);
        Assert.Equal(5, PlayerPrefs.GetFloat(LocalDataDefine.LOCAL_KEY_MUSIC));
    }

    [Fact]
    public void ShopsByTypeAnswerUnpaidAndOfferFreeAds()
    {
        // Lists the amounts of tiers b1 to b4, then the count the player owns, as shown in one
        // shop.
        string Shop(string name)
        {
            return string.Join(" ", new[] { "b1/n", "b2/n", "b3/n", "b4/n", "my" }.Select(t => Text(Second + name + "(Clone)/" + t)));
        }
        Load("SeekHall");
        Tap("Canvas/Hall/shop");
        Assert.Equal("2 12 40 70 5", Shop("shop"));
        Assert.Equal("$0.99", Text(Second + "shop(Clone)/b2/p"));
        Tap("Canvas/Hall/key");
        Assert.Equal("5 220 700 1300 0", Shop("keyshop"));
        Assert.Equal("X5", Text(Second + "keyshop(Clone)/ad/nums"));
        Assert.Equal("5", Text(Second + "keyshop(Clone)/ad/left"));
        Assert.NotNull(Find(Second + "keyshop(Clone)/ad/key"));
        Assert.Null(Find(Second + "keyshop(Clone)/ad/health"));
        // With TestAnswersPaid false, the purchase is answered unpaid, no keys are added and the
        // shop stays open.
        string log = Out(() => Tap(Second + "keyshop(Clone)/b2"));
        Assert.Contains("purchase key02 unpaid", log);
        Assert.Equal(0, User.getKeyPropNum());
        Assert.NotNull(Find(Second + "keyshop(Clone)"));
        Tap("Canvas/Hall/health");
        Assert.Equal("2 12 40 70 5", Shop("healthshop"));
        Assert.Equal("X1", Text(Second + "healthshop(Clone)/ad/nums"));
        OpenTheme(1);
        Tap("Canvas/Theme/ice");
        Assert.Equal("1 12 40 70 3", Shop("iceshop"));
        Assert.NotNull(Find(Second + "iceshop(Clone)/ad/ice"));
        Tap(Second + "iceshop(Clone)/close");
        Tap("Canvas/Theme/find");
        Assert.Equal("1 12 40 70 3", Shop("findshop"));
        // The find shop starts with 3 props and 5 free ads. Each ad adds one prop and closes the
        // shop, so after the ad with left = 5 the count is 9 - 5 = 4. After five ads it is 8.
        for (int left = 5; left > 0; left--)
        {
            Assert.Equal(left.ToString(), Text(Second + "findshop(Clone)/ad/left"));
            log = Out(() => Tap(Second + "findshop(Clone)/ad/watch"));
            Assert.Contains("rewarded ad type 2", log);
            Assert.Null(Find(Second + "findshop(Clone)"));
            Assert.Equal((9 - left).ToString(), Text("Canvas/Theme/find/num"));
            Tap("Canvas/Theme/find");
        }
        Assert.Equal("0", Text(Second + "findshop(Clone)/ad/left"));
        // With no ads left, the watch button shows no ad at all.
        log = Out(() => Tap(Second + "findshop(Clone)/ad/watch"));
        Assert.DoesNotContain("[Ads]", log);
        Assert.Equal(8, User.getFIndPropNum());
    }

    [Fact]
    public void TipsCloseByTimeOrTapAndQuickStartOffersAdRemoval()
    {
        Load("SeekHall");
        Tap("Canvas/Hall/healthtip");
        Wait(2.5f);
        Assert.NotNull(Find(Second + "healthTip(Clone)"));
        Wait(0.6f);
        Assert.Null(Find(Second + "healthTip(Clone)"));
        OpenTheme(2);
        Tap(Second + "KeyTip(Clone)");
        Assert.Null(Find(Second + "KeyTip(Clone)"));
        Tap("Canvas/Hall/list/Theme_Content/QuickMenu(Clone)/MenuItem/QuickStarBtn");
        Tap(Second + "AdRemove(Clone)");
        Assert.Null(Find(Second + "AdRemove(Clone)"));
    }

    [Fact]
    public void BackKeyClosesTheNewestPopupThenTheThemeOrSettings()
    {
        Load("SeekHall");
        OpenTheme(2);
        Tap("Canvas/Hall/shop");
        Back();
        Assert.Null(Find(Second + "shop(Clone)"));
        Assert.NotNull(Find(Second + "KeyTip(Clone)"));
        Back();
        Assert.Null(Find(Second + "KeyTip(Clone)"));
        OpenTheme(1);
        Tap("Canvas/Theme/shop");
        Back();
        Wait(0.5f);
        Assert.Null(Find(Second + "shop(Clone)"));
        Assert.Equal(-1, ThemeX);
        Back();
        Wait(0.5f);
        Assert.Equal(720, ThemeX);
        Tap("Canvas/Hall/setting");
        Back();
        Wait(0.7f);
        Assert.Null(Find("Canvas/Setting/bigbg"));
        Assert.Equal(-852, Find("Canvas/Setting").transform.localPosition.x);
    }

    [Fact]
    public void HealthComesBackOnePointPerPeriod()
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        Load("SeekHall");
        Tap(Second + "ContinuTip(Clone)/continue");
        Wait(2.5f);
        Assert.Equal(3, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
        Rewind(1.5);
        Load("SeekHall");
        Assert.Equal(4, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
        Rewind(5);
        Load("SeekHall");
        Assert.Equal(5, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
    }

    [Fact]
    public void ExactlyEnoughKeysUnlockOneFewerDoesNot()
    {
        User.AddKeyProp(9);
        Load("SeekHall");
        OpenTheme(2);
        Assert.Null(Find(Second + "LockViews(Clone)"));
        Assert.Equal("You need 1 more keys", Text(Second + "KeyTip(Clone)/Text"));
        Tap(Second + "KeyTip(Clone)");
        User.AddKeyProp(1);
        OpenTheme(2);
        Assert.Null(Find(Second + "KeyTip(Clone)"));
        Tap(Second + "LockViews(Clone)/ok");
        Assert.Equal("0", Text("Canvas/Hall/key/num"));
        Assert.Equal(1, User.geteGameProgress()[1].isLock);
    }

    [Fact]
    public void PaidPurchasesGrantTheShownAmountOfEachTier()
    {
        UnityPurchasing.TestAnswersPaid = true;
        Load("SeekHall");
        OpenTheme(1);
        // Product ids are the shop's item name plus a zero-padded tier, such as find02 for tier 2
        // of the find shop.
        void Buy(string button, string shop, string id, int tier, Func<int> owned)
        {
            Tap(button);
            int amount = int.Parse(Text(Second + shop + "(Clone)/b" + tier + "/n"));
            int before = owned();
            string log = Out(() => Tap(Second + shop + "(Clone)/b" + tier));
            Assert.Contains("purchase " + id + "0" + tier + " paid", log);
            Assert.Equal(before + amount, owned());
            Assert.Null(Find(Second + shop + "(Clone)"));
        }
        Buy("Canvas/Hall/health", "healthshop", "health", 1, User.getHealthNum);
        Buy("Canvas/Theme/find", "findshop", "find", 2, User.getFIndPropNum);
        Buy("Canvas/Theme/ice", "iceshop", "ice", 3, User.getIcePropNum);
        Buy("Canvas/Hall/key", "keyshop", "key", 4, User.getKeyPropNum);
        // Find props go from 3 to 3 + 12 = 15, and keys go from 0 to 1300.
        Assert.Equal("15", Text("Canvas/Theme/find/num"));
        Assert.Equal("1300", Text("Canvas/Hall/key/num"));
        // Every shop that closed after a purchase has left the back-button stack empty.
        Assert.Empty(BackButtonContrils.m_SecondType);
    }

    [Fact]
    public void HealthRecoveryKeepsPartPeriodsStopsAtTheMaxAndRestartsOnSpending()
    {
        PlayerPrefs.SetInt(LocalDataDefine.LOCAL_KEY_HEALTH, 2);
        PlayerPrefs.SetString(LocalDataDefine.LOCAL_KEY_HEALTH_TIME, TimeUtil.GetTimeStamp().ToString());
        Rewind(1.5);
        Load("SeekHall");
        Assert.Equal(3, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
        Rewind(0.5);
        Load("SeekHall");
        Assert.Equal(4, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
        Rewind(10.5);
        Load("SeekHall");
        Assert.Equal(5, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
        OpenTheme(1);
        PlayLevel(1);
        Rewind(0.6);
        Load("SeekHall");
        Assert.Equal(4, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_HEALTH));
    }

    [Fact]
    public void SettingsSurviveARestartIntoTheGame()
    {
        Load("SeekHall");
        Tap("Canvas/Setting/music");
        Tap("Canvas/Setting/sound");
        Tap("Canvas/Setting/shake");
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        Assert.Equal(0, Find("Canvas/audio/bgm1(Clone)").GetComponent<AudioSource>().volume);
        Assert.Equal(0, Find("[Audio]").GetComponents<AudioSource>()[1].volume);
        Assert.Contains("[Handheld] vibrate", Out(() => Tap(Board + "/TuOne")));
        Tap("Canvas/menu");
        Assert.False(On(Second + "GameMenu(Clone)/music"));
        Assert.False(On(Second + "GameMenu(Clone)/sound"));
        Assert.True(On(Second + "GameMenu(Clone)/shake"));
        // The tip setting was never changed, so it stays on.
        Assert.True(On(Second + "GameMenu(Clone)/tip"));
    }

    [Fact]
    public void LoginCounterAsksOnceAndSkipsReturnsFromAGame()
    {
        Load("SeekHall");
        OpenTheme(1);
        PlayLevel(1);
        Win();
        Tap(Second + "Result_win(Clone)/back");
        Wait(1);
        Assert.Equal(1, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_LOGINNUM));
        Load("SeekHall");
        Assert.Null(Find(Second + "TipsDialog(Clone)"));
        Load("SeekHall");
        Tap(Second + "TipsDialog(Clone)/cancel");
        Assert.Equal(0, PlayerPrefs.GetInt(LocalDataDefine.LOCAL_KEY_NOTIFICATION));
        for (int i = 0; i < 6; i++)
        {
            Load("SeekHall");
            Assert.Null(Find(Second + "TipsDialog(Clone)"));
        }
    }
}
