/*
 * Drives the menus of scenes 0 and 2 with the inputs a player uses: key presses, EventSystem moves
 * and submits, and slider and toggle values. The results are then checked in PlayerPrefs, in which
 * objects are active and in component state. Most tests start from a Host helper such as
 * ShowMainMenu, ShowVersusMenu or Frame.Start. They then advance time with Frame.Step or
 * Frame.Run, so that timed fades, loads and coroutines finish before the assertions read anything.
 * Small private helpers select and submit a named control, read a button caption, and read a live
 * Rewired keyboard binding. Every test ends by asserting that Frame.errors is empty, so an error
 * logged anywhere along the way fails it.
 */
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus of scenes 0 and 2 driven as a player does: Rewired keys, selection and submit.</summary>
public class MenuTests : Host
{
    /// <summary>
    /// Submit goes to whatever Select just made current in the EventSystem. The following
    /// Frame.Step lets the submit handlers run before the caller asserts anything.
    /// </summary>
    static void Click(string name)
    {
        Select(name);
        EventSystem.current.Submit();
        Frame.Step();
    }

    /// <summary>
    /// Returns the text of the first Text found under the named object, such as a carousel's
    /// caption. GameObject.Find only sees active objects, so an absent or hidden name returns null
    /// and this call then throws.
    /// </summary>
    static string Label(string name) => GameObject.Find(name).GetComponentInChildren<Text>().text;

    /// <summary>
    /// Takes the player's first keyboard map in category 0 for controller 0 and returns the key of
    /// the first element whose action name matches. First throws if no element carries that action.
    /// </summary>
    static KeyCode Key(int player, string action) => ReInput.players.GetPlayer(player).controllers.maps
        .GetFirstMapInCategory(ControllerType.Keyboard, 0, 0).AllMaps.First(e => e.actionName == action).keyCode;

    [Fact]
    public void J1_SplashRunsItsEightSecondsAndProceedSkipsItOnceFirstuseIsSet()
    {
        // First launch: pressing Return during the splash must not skip it. Only after eight more
        // seconds is the splash gone, with the music object present and Versus selected.
        Frame.Start(0);
        Frame.Run(0.1f);
        Press(KeyCode.Return);
        Assert.NotNull(GameObject.Find("splash"));
        Frame.Run(8f);
        Assert.Null(GameObject.Find("splash"));
        Assert.NotNull(GameObject.Find("musics"));
        Assert.Equal("Versus", EventSystem.current.currentSelectedGameObject.name);
        Assert.Empty(Frame.errors);

        PlayerPrefs.SetInt("firstuse", 1);   // the game holds no writer of this key
        // A second launch with firstuse set: the same Return now skips the splash and leaves the
        // main menu's Select component enabled.
        Frame.Start(0);
        Frame.Run(0.1f);
        Press(KeyCode.Return);
        Assert.Null(GameObject.Find("splash"));
        Assert.True(GameObject.Find("mainmenu").GetComponent<Select>().enabled);
        Assert.Equal("Versus", EventSystem.current.currentSelectedGameObject.name);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J2_SelectionPlaysAndFadesCancelGoesBackProceedLoadsBehindTheLoadingImage()
    {
        ShowMainMenu();
        var es = EventSystem.current;
        var sound = GameObject.Find("select sound").GetComponent<AudioSource>();
        var versus = GameObject.Find("Versus");
        // Moving down selects Training. By now the select sound counts two plays, and the Versus
        // button has received its fadein trigger and then its fadeout trigger, in that order.
        es.Move(0, -1);
        Frame.Step();
        Assert.Equal("Training", es.currentSelectedGameObject.name);
        Assert.Equal(2, sound.playCount);
        Assert.Equal(new[] { "fadein", "fadeout" }, versus.GetComponent<Animator>().triggered);
        // Back on Versus, Submit hides the main menu within 0.2 s. Escape then closes the versus
        // intro and brings the main menu back.
        es.Move(0, 1);
        es.Submit();
        Frame.Run(0.2f);
        Assert.Null(GameObject.Find("mainmenu"));
        Press(KeyCode.Escape);
        Assert.Null(GameObject.Find("versus intro"));
        Assert.NotNull(GameObject.Find("mainmenu"));
        // Return is held for exactly one frame and released. By then scene 2 is the loaded level
        // with the loading image shown, and 0.2 s later loadingparent is gone.
        es.Submit();
        Frame.Run(0.2f);
        Input.SetKey(KeyCode.Return, true);
        Frame.Step();
        Input.SetKey(KeyCode.Return, false);
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("loading"));
        Frame.Run(0.2f);
        Assert.Null(GameObject.Find("loadingparent"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J2_ACancelByButtonIsTakenOnce()
    {
        ShowMainMenu();
        Click("Versus");
        var intro = GameObject.Find("versus intro");
        Frame.Run(0.1f);
        // SetCancel raises the intro's cancel as a button would, and one frame later the intro is
        // inactive. Reopening it and running 0.3 s checks that this earlier cancel is not applied
        // a second time.
        intro.GetComponent<OnCancelDo>().SetCancel();
        Frame.Step();
        Assert.False(intro.activeSelf);
        Click("Versus");
        Frame.Run(0.3f);
        Assert.True(intro.activeSelf);                                                  // the old cancel does not close it again
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J2_WhatScene1ShowsWhenItWakesThereStaysShown()
    {
        GameObject quit = null;
        // Scene 5 gives a neutral starting scene. Scene 1 is registered with a builder that hides
        // quit match and points an iflevelloadedactivate at it. The assertion after the load
        // therefore needs that component to have switched it on, with nothing switching it off
        // again in the same frame.
        Frame.Scene(5, "another scene", () => { });
        Frame.Start(5);
        Frame.Scene(1, "level", () =>
        {
            quit = Scenes.Obj("quit match");
            quit.SetActive(false);
            Scenes.Add<iflevelloadedactivate>("in match").toactivate = quit;
        });
        Application.LoadLevel(1);
        Frame.Step();
        Assert.True(quit.activeSelf);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J3_VersusSetupWritesThePrefsAndTheCarouselSetsTheGameType()
    {
        // The asserted prefs show what each selection does. slot2 right makes player 2 an AI
        // instead of a human, slot3 right makes player 3 an AI, two steps of rounds right give 3
        // rounds, and count mode right sets countdeathmatchmode to 1.
        var gc = ShowVersusMenu();
        Select("slot2 right");
        Select("slot3 right");
        Select("rounds right");
        Select("rounds right");
        Select("count mode right");
        // After this step the kills slider can be found and set to 7, while no lives object
        // remains. The later slow motion left and shields left selections both end at 1.
        Frame.Step();
        GameObject.Find("kills").GetComponent<Slider>().value = 7;
        Select("slow motion left");
        Select("shields left");
        Frame.Step();
        Assert.Equal((0, 1, 1), (PlayerPrefs.GetInt("player2Human"), PlayerPrefs.GetInt("player2AI"), PlayerPrefs.GetInt("player3AI")));
        Assert.Equal(3, PlayerPrefs.GetInt("numberofroundsdeathmatch"));
        Assert.Equal((1, 7), (PlayerPrefs.GetInt("countdeathmatchmode"), PlayerPrefs.GetInt("numberofkillperrounddeathmatch")));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("slowmotiondeathmatch"), PlayerPrefs.GetInt("startwithshieldsdeathmatch")));
        Assert.Null(GameObject.Find("lives"));
        Assert.Equal("deathmatch", gc.gametype);

        // Two steps left on the mode carousel reach Domination. The caption changes, and so does
        // gametype on the object ShowVersusMenu returned. Time right and points left then give 150
        // and 200.
        Select("mode left");
        Select("mode left");
        Select("time right");
        Select("points left");
        Assert.Equal("domination", gc.gametype);
        Assert.Equal("Domination", Label("mode"));
        Assert.Equal((150, 200), (PlayerPrefs.GetInt("timeperround"), PlayerPrefs.GetInt("numberofpointspergame")));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J4_EachPlayerChoosesDeviceCharacterAndStartingWeapon()
    {
        ShowVersusMenu();
        var es = EventSystem.current;
        // The array is fetched once. The later asserts rely on settingsMenu changing this same
        // array in place; if it were replaced, they would read a stale copy.
        var numkeys = GameObject.Find("QualitySettingsMenu").GetComponent<settingsMenu>().numkeys;
        Assert.Equal(new[] { 1, 1, 0, 0 }, numkeys);
        // Clicking device1 and waiting 0.4 s stores player1controller 1 and drops the first
        // numkeys entry from 1 to 0, and device2's image becomes the keyboard 1 sprite.
        Click("device1");
        Frame.Run(0.4f);
        Assert.Equal(1, PlayerPrefs.GetInt("player1controller"));
        Assert.Equal(new[] { 0, 1, 0, 0 }, numkeys);
        Assert.Equal("keyboard 1", GameObject.Find("device2").GetComponentInChildren<Image>().sprite.name);

        // The character menu opens from character1 with no character 3 in it. A move right and
        // Submit choose character 1, and sending close hands the selection back to character1.
        Click("character1");
        Frame.Step();
        Assert.Null(GameObject.Find("character 3"));
        es.Move(1, 0);
        es.Submit();
        Frame.Send(GameObject.Find("character menu"), "close");
        Assert.Equal(1, PlayerPrefs.GetInt("player1Spritechooser"));
        Assert.Equal("character1", es.currentSelectedGameObject.name);

        // Moving right while weapon1 is selected steps the starting weapon to 1. Its caption names
        // the hammer, and the button stays interactable.
        Select("weapon1");
        es.Move(1, 0);
        Frame.Run(0.3f);
        Assert.Equal(1, PlayerPrefs.GetInt("player1Spritechooserweapon"));
        Assert.Equal("START WITH A HAMMER.", GameObject.Find("weapon text1").GetComponent<Text>().text);
        Assert.True(GameObject.Find("weapon1").GetComponent<Button>().interactable);

        // Handing slot 2 to the AI removes device2 and sets its numkeys entry to 0.
        Select("slot2 right");
        Frame.Step();
        Assert.Null(GameObject.Find("device2"));
        Assert.Equal(0, numkeys[1]);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J5_ChosenMapIsKeptOnMastergameAndTheLevelLoads()
    {
        var gc = ShowVersusMenu();
        var es = EventSystem.current;
        Select("character1");
        Press(KeyCode.Y);                                                                // the set-up's Y: the character menu
        Assert.NotNull(GameObject.Find("character menu"));
        Assert.Equal("m1", gc.chosenworld);                                             // no random map
        Frame.Send(GameObject.Find("character menu"), "close");
        // After the character menu is closed, Return and 0.6 s land on the map choice with m1
        // selected. Moving right to m2 sets changeMusic's m to 2.
        Press(KeyCode.Return);
        Frame.Run(0.6f);
        Assert.Equal("m1", es.currentSelectedGameObject.name);
        es.Move(1, 0);
        Frame.Step();
        Assert.Equal(2, gc.GetComponent<changeMusic>().m);
        // Return on m2 stores chosenworld and shows the loading effect at once. Scene 1 is loaded
        // 0.3 s later.
        Press(KeyCode.Return);
        Assert.Equal("m2", gc.chosenworld);
        Assert.True(gc.loadingeffect.activeSelf);
        Frame.Run(0.3f);
        Assert.Equal(1, Application.loadedLevel);
        // The entry of choicedlevels at gc.i must be one of the m2 maps listed on the world's
        // mlevels, and none of the m1 maps.
        var world = GameObject.Find("world deathmatch level").GetComponent<mlevels>();
        Assert.Contains(gc.choicedlevels[gc.i], world.m2);
        Assert.DoesNotContain(gc.choicedlevels[gc.i], world.m1);                         // each world its own maps
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J6_OptionsSetTheVolumesAndTheMusicFollowsTheScene()
    {
        var gc = ShowMainMenu();
        Click("Options");
        // The saved values stay 4 and 5, while the applied volumes are a tenth of them: 0.4 on the
        // select sound and 0.5 on the current soundtrack once 1.3 s have run.
        GameObject.Find("fx volume").GetComponent<Slider>().value = 4;
        GameObject.Find("music volume").GetComponent<Slider>().value = 5;
        Frame.Run(1.3f);
        Assert.Equal((4f, 5f), (PlayerPrefs.GetFloat("audiofxvolume"), PlayerPrefs.GetFloat("musicvolume")));
        Assert.Equal(0.4f, GameObject.Find("select sound").GetComponent<AudioSource>().volume, 3);
        var music = gc.GetComponent<changeMusic>();
        // The lambda re-reads the playing sources on each call, so the same lambda reports the
        // music after the scene change.
        System.Func<string[]> playing = () => gc.musics.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying).Select(s => s.name).ToArray();
        Assert.Equal(new[] { "menu music" }, playing());
        Assert.Equal(0.5f, music.currentsoundtrack.volume, 3);
        // Loading scene 2 swaps menu music for versus music alone within 2 s, still at volume 0.5.
        Application.LoadLevel(2);
        Frame.Run(2f);
        Assert.Equal(new[] { "versus music" }, playing());
        Assert.Equal("versus music", music.currentsoundtrack.name);
        Assert.Equal(0.5f, music.currentsoundtrack.volume, 3);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J6_AOneTrackSetPlaysItsTrackAgainOnceItEnds()
    {
        changeMusic music = null;
        // The settings callback cuts VersusRdm down to its first track, turns looping off and
        // gives its clip a length of one second. The five seconds run below therefore cross
        // several ends of that track.
        StartVersus("deathmatch", settings: () =>
        {
            music = GameObject.Find("mastergame").GetComponent<changeMusic>();
            music.VersusRdm = new[] { music.VersusRdm[0] };                              // m 0: the random set
            var track = music.VersusRdm[0].GetComponent<AudioSource>();
            track.loop = false;
            track.clip.length = 1;
        });
        // A hang would stop the frames for good, so they run aside and are given a minute.
        var frames = new System.Threading.Thread(() => Frame.Run(5)) { IsBackground = true };
        // Join returns false if the thread is still running after a minute, which fails the
        // assertion instead of blocking the test run. IsBackground keeps such a thread from
        // holding the process open.
        frames.Start();
        Assert.True(frames.Join(System.TimeSpan.FromMinutes(1)));
        // After those ends, the set's only track, random 1, is current again.
        Assert.Equal("random 1", music.currentsoundtrack.name);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J6_QualityAndShadowsTakeEffect()
    {
        ShowMainMenu();
        Click("Options");
        // Turning shadows off and going back closes the options within 0.4 s, saves shadows as 1
        // and makes the 2D light's second rebuild.
        GameObject.Find("shadows").GetComponent<Toggle>().isOn = false;
        Click("back");
        Frame.Run(0.4f);
        Assert.Null(GameObject.Find("options"));
        Assert.Equal(1, PlayerPrefs.GetInt("shadows"));
        Assert.Equal(2, GameObject.Find("2DLight").GetComponent<DynamicLight>().rebuildCount);
        QualitySettings.lodBias = 1;   // the quality the player picks at launch
        // The finally puts lodBias back to 5, so that a failing assertion here does not leave the
        // lowered value to later tests.
        try
        {
            Frame.Start(0);
            Frame.Run(1.2f);
            // At this quality, a fresh launch gives the menu particles 5 particles at rate 2 and
            // turns off both the camera's lookup filter and the dynamic light.
            var ps = GameObject.Find("menu particles").GetComponent<ParticleSystem>();
            Assert.Equal((5, 2f), (ps.maxParticles, ps.emissionRate));
            Assert.False(GameObject.Find("Main Camera").GetComponent<CC_LookupFilter>().enabled);
            Assert.False(GameObject.Find("2DLight").GetComponent<DynamicLight>().enabled);
            Assert.Empty(Frame.errors);
        }
        finally { QualitySettings.lodBias = 5; }
    }

    [Fact]
    public void J7_NewKeyIsKeptAcrossLaunchesUntilRestored()
    {
        ShowMainMenu();
        Click("Controls");
        Click("keyboard");
        // Clicking p4 Attack starts listening for a key. Holding K for 0.2 s binds it, and Key
        // reads K back from Rewired.
        Click("p4 Attack");
        Frame.Run(0.3f);
        Input.SetKey(KeyCode.K, true);
        Frame.Run(0.2f);
        Input.SetKey(KeyCode.K, false);
        Assert.Equal(KeyCode.K, Key(4, "Attack"));

        // Calling ShowMainMenu again plays a new launch. The binding is still K, restore returns
        // the default F, and F in turn survives the next launch.
        ShowMainMenu();
        Assert.Equal(KeyCode.K, Key(4, "Attack"));
        Click("Controls");
        Click("keyboard");
        Click("restore");
        Assert.Equal(KeyCode.F, Key(4, "Attack"));

        ShowMainMenu();
        Assert.Equal(KeyCode.F, Key(4, "Attack"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void BackInTheMainMenuControlsOpensTheKeptMapper()
    {
        ShowVersusMenu();
        // As gamechooser leaves a match for the main menu.
        Object.Destroy(GameObject.Find("QualitySettingsMenu"));
        Object.Destroy(GameObject.Find("mastergame"));
        // Exactly one closecontrolmapper may exist after the reload. Its menu must be the very
        // object opencontrol opens, so Controls shows the mapper that was kept. The splash is not
        // shown on this return.
        Application.LoadLevel(0);
        Frame.Run(0.1f);
        Assert.Single(Object.FindObjectsOfType(typeof(closecontrolmapper)));
        var menu = GameObject.Find("control map").GetComponent<closecontrolmapper>().menu;
        Assert.Same(menu, GameObject.Find("Controls").GetComponent<opencontrol>().remappingMenu);
        Assert.Null(GameObject.Find("splash"));
        Click("Controls");
        Assert.True(menu.activeSelf);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void MusicSourcesFollowTheMusicVolume()
    {
        ShowMainMenu();
        AudioSource ambient = null;
        // An ambient AudioSource carrying audiofxvolume with initialsound 1 follows the music
        // slider: a value of 3 gives volume 0.3 after 1.3 s.
        Frame.Build(() => (ambient = Scenes.Add<AudioSource>("ambient")).gameObject.AddComponent<audiofxvolume>().initialsound = 1);
        GameObject.Find("QualitySettingsMenu").GetComponent<settingsMenu>().musicslider.value = 3;
        Frame.Run(1.3f);
        Assert.Equal(0.3f, ambient.volume, 3);

        // Once settingsMenu is destroyed, a source built later still starts at 0.3. The volume
        // therefore reaches new sources without the menu being present.
        Object.Destroy(GameObject.Find("QualitySettingsMenu"));
        Frame.Step();
        AudioSource later = null;
        Frame.Build(() => (later = Scenes.Add<AudioSource>("ambient")).gameObject.AddComponent<audiofxvolume>().initialsound = 1);
        Assert.Equal(0.3f, later.volume, 3);
        Assert.Empty(Frame.errors);
    }
}
