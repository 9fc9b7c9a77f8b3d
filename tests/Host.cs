using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new launch of the game with its own empty save folder.</summary>
public abstract class Host : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "brawler-tests", Guid.NewGuid().ToString("N"));

    protected Host()
    {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Frame.printErrors = false;
        Frame.Reset();
        Scenes.Register();
    }

    /// <summary>Holds a key for one frame, then lets it go.</summary>
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frame.Step();
        Input.SetKey(key, false);
        Frame.Step();
    }

    /// <summary>Scene 0 after the splash (skipped: an earlier launch has shown it).</summary>
    protected static gamechooser ShowMainMenu()
    {
        PlayerPrefs.SetInt("firstuse", 1);
        Frame.Start(0);
        Frame.Run(0.3f);
        Press(KeyCode.Return);
        return GameObject.Find("mastergame").GetComponent<gamechooser>();
    }

    protected static gamechooser ShowVersusMenu()
    {
        var gc = ShowMainMenu();
        Application.LoadLevel(2);
        Frame.Run(0.3f);
        return gc;
    }

    protected static void Select(string name)
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find(name));
        Frame.Step();
    }

    /// <summary>
    /// A shortcut for tests of the match itself: the PlayerPrefs the versus set-up leaves for a match of
    /// <paramref name="mode"/>: players 2..4 human or AI (player 2 first), keyboards, 2 round wins,
    /// 3 lives (count mode lives), 2 kills, 10 domination points in 120 s, shields off, slow motion and
    /// zoom on, health 2 (three blows kill).
    /// </summary>
    protected static void VersusPrefs(string mode, int ais = 1, int humans = 0)
    {
        for (int n = 2; n <= 4; n++)
        {
            bool human = n - 2 < humans, ai = !human && n - 2 < humans + ais;
            PlayerPrefs.SetInt("player" + n + "Human", human ? 1 : 0);
            PlayerPrefs.SetInt("player" + n + "AI", ai ? 1 : 0);
            PlayerPrefs.SetInt("player" + n + "controller", 0);
        }
        PlayerPrefs.SetInt("player1controller", 0);
        PlayerPrefs.SetInt("DynamicRigidbodies", 40);
        if (mode != "domination") PlayerPrefs.SetInt("numberofrounds" + mode, 2);
        PlayerPrefs.SetInt("countdeathmatchmode", 0);
        PlayerPrefs.SetInt("numberoflivesperround" + (mode == "mashup" ? "mashup" : "deathmatch"), 3);
        PlayerPrefs.SetInt("numberofkillperrounddeathmatch", 2);
        PlayerPrefs.SetInt("numberofpointspergame" + (mode == "mashup" ? "mashup" : ""), 10);
        PlayerPrefs.SetInt("timeperround", 120);
        PlayerPrefs.SetInt("slowmotion" + mode, 1);
        PlayerPrefs.SetInt("zoom" + mode, 0);
        PlayerPrefs.SetInt("health" + mode, 2);
    }

    /// <summary>
    /// The shortcut path of a match: scene 0, the versus set-up (scene 2) where VersusPrefs are written
    /// (then <paramref name="settings"/>, to change some) and the mode and the map picked as the set-up
    /// does, then the level; returns gamechooser (the fighters spawn 2.2 s later).
    /// </summary>
    protected static gamechooser StartVersus(string mode, string world = "m1", int ais = 1, int humans = 0, Action settings = null)
    {
        Frame.Start(0);
        Frame.Step();
        Application.LoadLevel(2);
        Frame.Run(0.1f);
        VersusPrefs(mode, ais, humans);
        settings?.Invoke();
        var gc = GameObject.Find("mastergame").GetComponent<gamechooser>();
        gc.gametype = mode;
        gc.chosenworld = world;
        Application.LoadLevel(1);
        Frame.Step();
        return gc;
    }

    public void Dispose()
    {
        Frame.Reset();
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }
}
