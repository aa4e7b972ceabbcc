/*
 * Gives each game test a fresh start and a small set of player actions. The constructor resets
 * process-wide state before each test: prefs, the data path, the update URL, the purchase answer,
 * the back-button stack and the random seed. xUnit calls Dispose after each test to check the
 * error log. Because every test rewrites this shared state, the assembly attribute turns off
 * parallel runs. The helpers all drive PlayerLoop: Load starts a scene, Wait advances frames, and
 * Tap finds an active object, taps it and runs one frame. Find, Text and Board read the scene by
 * slash-separated path.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a fresh install, plays it through the player loop as a player would,
// and fails when the game logged an exception.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Paths below are built by appending child names, so each of these constants ends in a slash.
    /// </summary>
    protected const string Cards = "Canvas/Hall/list/Theme_Content/theme_bg(Clone)/";
    protected const string Levels = "Canvas/Theme/list/LevleContent/";
    protected const string Second = "Canvas/Second_UI/";

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "seek-tests");
        PlayerPrefs.DeleteAll();
        // Update checks go to a local address here; HallTests.Serve replaces it with the port of a
        // live server.
        AppConst.CheckUpdate_Url = "http://localhost:9/";
        UnityPurchasing.TestAnswersPaid = false;
        BackButtonContrils.type = 0;
        BackButtonContrils.m_SecondType.Clear();
        // A fixed seed makes the game's random draws repeat from run to run.
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Assert.Empty(PlayerLoop.Errors);
    }

    /// <summary>
    /// Console.Out is restored in finally, so a failing action still leaves later output
    /// uncaptured; the text is returned only when play completes.
    /// </summary>
    protected static string Out(Action play)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    protected static UserBaseInfoControl User
    {
        get { return UserBaseInfoControl.Instance; }
    }

    protected static void Load(string scene)
    {
        PlayerLoop.Start(scene);
        Wait(0.2f);
    }

    protected static void Wait(float seconds)
    {
        // Thirty frames per simulated second, rounded: Wait(0.2f) runs 6 steps and Wait(2.5f) runs
        // 75.
        for (int i = 0; i < Math.Round(seconds * 30); i++)
        {
            PlayerLoop.Step();
        }
    }

    protected static GameObject Find(string path)
    {
        return PlayerLoop.Find(path);
    }

    /// <summary>
    /// Find gives null for missing or inactive objects, so the assert reports the path. The single
    /// Step afterwards lets the tap's handlers run before the caller looks again.
    /// </summary>
    protected static void Tap(string path, float x = 360, float y = 640)
    {
        GameObject go = Find(path);
        Assert.True(go != null, "no active object " + path);
        PlayerLoop.Tap(go, new Vector2(x, y));
        PlayerLoop.Step();
    }

    protected static string Text(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    protected static void OpenTheme(int theme)
    {
        Tap(Cards + "theme_item_" + theme + "(Clone)/go");
        Wait(0.5f);
    }

    // From the theme view: start level n of the shown mode and wait out the ready-go.
    protected static void PlayLevel(int n)
    {
        Tap(Levels + "Levle_item_" + n + "(Clone)/play");
        Wait(2.5f);
        Assert.Equal("SeekGame", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    protected static string Board
    {
        // The first child of Game_Prefab is the loaded board, named theme-mode-level, as in
        // Canvas/Game_Prefab/1-1-2(Clone).
        get { return "Canvas/Game_Prefab/" + Find("Canvas/Game_Prefab").transform.GetChild(0).name; }
    }

    /// <summary>
    /// Board is read once, before any tap, and only the differences d1 to d4 that are still found
    /// are tapped.
    /// </summary>
    protected static void FindAll(string picture = "TuOne")
    {
        string board = Board;
        for (int i = 1; i <= 4; i++)
        {
            if (Find(board + "/" + picture + "/d" + i) != null)
            {
                Tap(board + "/" + picture + "/d" + i);
            }
        }
    }
}
