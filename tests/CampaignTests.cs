/*
 * Drives the campaign end to end through the mastergame object's gamechooser: waves, the end
 * portal, the perk shop, enemies, the mission select, the final summary, game over and the
 * tutorial. Master starts scene 0 and stores the gamechooser in the static master field.
 * LoadCampaign, Fighter1, Shop and StrikeEnemies all read that field, so each test calls Master
 * first (or sets master itself, as the main-menu test does). ClearLevel joins the helpers: it
 * waits for the WaveMaster's WavesController, strikes every enemy on each poll until the end
 * portal is active, then walks the first fighter into the portal.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CampaignTests : Host
{
    /// <summary>
    /// Shared by every helper below and reassigned at the start of each test, so a test that skips
    /// Master would read the previous test's gamechooser.
    /// </summary>
    static gamechooser master;

    /// <summary>Scene 0 with mastergame (and its campaign parts).</summary>
    static gamechooser Master()
    {
        Frame.Start(0);
        Frame.Step();
        // Looked up by name after one step, so the scene's objects exist by the time of the
        // lookup.
        master = GameObject.Find("mastergame").GetComponent<gamechooser>();
        return master;
    }

    static void LoadCampaign(string world)
    {
        // gametype and chosenworld are set before level 1 loads, so whatever starts in that scene
        // can read the campaign mode and the world.
        master.gametype = "campaign";
        master.chosenworld = world;
        Application.LoadLevel(1);
        Frame.Step();
    }

    /// <summary>
    /// Unity's bool conversion treats a destroyed player1 as false, so once player 1 is gone this
    /// returns player 2. The waves-restart test relies on that when it destroys player1 with
    /// player2Campaign on.
    /// </summary>
    static GameObject Fighter1() => master.player1 ? master.player1 : master.player2;

    /// <summary>
    /// Found under animCampaign by child name; both the shop tests and ClearLevel's callers turn it
    /// on by hand.
    /// </summary>
    static GameObject Shop => master.animCampaign.transform.Find("perk shop").gameObject;

    /// <summary>
    /// Looked up by name on every access, so it follows whichever campaign scene is currently
    /// loaded.
    /// </summary>
    static WavesController Waves => GameObject.Find("WaveMaster").GetComponent<WavesController>();

    /// <summary>A sword blow of the first fighter left on each hit zone of every enemy there is.</summary>
    static void StrikeEnemies()
    {
        // Each hit zone receives the trigger from the collider on the sword's repee child, the
        // same collider that touches an enemy in play.
        var blade = Fighter1().GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<BoxCollider2D>();
        // Only enemies present at this call are struck; ones spawned later are caught on the next
        // poll from ClearLevel.
        foreach (enemyScript e in Object.FindObjectsOfType(typeof(enemyScript)))
            foreach (var zone in e.GetComponentsInChildren<lifeEnemy>())
                Frame.Send(zone.gameObject, "OnTriggerEnter2D", blade);
        // One step lets the hits take effect before ClearLevel checks the portal again.
        Frame.Step();
    }

    /// <summary>Kills the waves and the boss until the end portal opens, then walks the first fighter left into it.</summary>
    static void ClearLevel()
    {
        // The waves must be running first; otherwise the strike loop could finish before any enemy
        // exists.
        Assert.True(Frame.RunUntil(() => Waves.enabled, 10));
        // The condition both acts and checks: each poll strikes everything alive, then reports
        // whether the end portal has opened, within a limit of 40.
        Assert.True(Frame.RunUntil(() =>
        {
            StrikeEnemies();
            return Waves.endportal.activeSelf;
        }, 40));
        // The fighter's own BoxCollider2D enters the portal trigger, as walking into it would.
        Frame.Send(Waves.endportal, "OnTriggerEnter2D", Fighter1().GetComponent<BoxCollider2D>());
    }

    [Fact]
    public void J24_LevelFlowFromWavesToTheEndOfTheWorld()
    {
        Master();
        // Owning the health+5 perk is what the later check of deathcountmax equal to 25 depends
        // on.
        PlayerPrefs.SetInt("health+5", 1);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        // The first fighter must appear exactly on the m1 campaign spawn point.
        Assert.Equal(GameObject.Find("Camapaignspawnpointplayer1").transform.position, master.player1.transform.position);
        ClearLevel();
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("finishalevel"), 5));
        // The fighter is expected at x 150 while the finish animation plays; the next wait treats
        // any change from 150 as the move to level 2.
        Assert.Equal(150, master.player1.transform.position.x);
        // The shop is switched on here by hand; the skip button then starts the next level.
        Shop.SetActive(true);                                                            // as the "finishalevel" animation does
        Shop.transform.Find("skip").GetComponent<Button>().onClick.Invoke();
        Assert.True(Frame.RunUntil(() => master.player1.transform.position.x != 150, 5));
        var level2 = GameObject.Find("m1 level2");
        Assert.Equal(level2.transform.Find("spawnpointplayer1").position, master.player1.transform.position);
        Assert.Equal(25, master.player1.GetComponent<movingplayer>().deathcountmax);
        ClearLevel();
        // After the second level, world m1 is recorded: level1done is 1, a positive m1time, 0
        // deaths and character 1 unlocked.
        Assert.True(Frame.RunUntil(() => PlayerPrefs.GetInt("level1done") == 1, 5));
        Assert.True(PlayerPrefs.GetFloat("m1time") > 0);
        Assert.Equal(0, PlayerPrefs.GetInt("m1death"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockcharacter1"));
        // The 2.1 s wait comes before Return, which then moves on to world m2.
        Frame.Run(2.1f);
        Press(KeyCode.Return);                                                           // on to the next world
        Assert.True(Frame.RunUntil(() => Waves.enabled && master.chosenworld == "m2", 12));
        Assert.True(GameObject.Find("m2 level1").activeSelf);
        int tenths = master.timeFought;
        Frame.Run(1);
        // timeFought counts tenths of a second, so one second of running adds 10: for example 42
        // becomes 52.
        Assert.Equal(tenths + 10, master.timeFought);                                    // the clock counts tenths of seconds
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void AWorldFinishedAfterWorldSixWasOnceDoneStillOffersTheNextWorld()
    {
        Master();
        // A finished sixth world left in PlayerPrefs must not stop m1's end from leading on to m2
        // in scene 1.
        PlayerPrefs.SetInt("level6done", 1);                                             // from an earlier run
        LoadCampaign("m1");
        ClearLevel();
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("finishalevel"), 5));
        Shop.SetActive(true);
        Shop.transform.Find("skip").GetComponent<Button>().onClick.Invoke();
        ClearLevel();
        Assert.True(Frame.RunUntil(() => PlayerPrefs.GetInt("level1done") == 1, 5));
        Frame.Run(2.1f);
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 1 && Waves.enabled && master.chosenworld == "m2", 12));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void CampaignSwitchShowsTheNextWorldsFirstLevel()
    {
        Master();
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        // The coroutine is started directly, with no level to clear, to check the switch alone.
        master.StartCoroutine(master.campaignswitch());
        Frame.Run(1);
        Assert.Equal("m2", master.chosenworld);
        Assert.True(master.choicedlevels[0].activeSelf);
        // GameObject.Find returns only active objects, so null means m1's first level is no longer
        // shown.
        Assert.Null(GameObject.Find("m1 level1"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void WavesStartAgainWhenPlayerOneFellInTheLastLevel()
    {
        Master();
        // player2Campaign is set so a second fighter exists once player1 is destroyed; Fighter1
        // then strikes with and walks that fighter.
        PlayerPrefs.SetInt("player2Campaign", 1);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => Waves.enabled, 10));
        Object.Destroy(master.player1);
        ClearLevel();
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("finishalevel"), 5));
        Shop.SetActive(true);
        Shop.transform.Find("skip").GetComponent<Button>().onClick.Invoke();
        Assert.True(Frame.RunUntil(() => Waves.enabled, 5));
        // The waves must really restart, which means an enemyScript exists again, not just that
        // the controller is enabled.
        Assert.True(Frame.RunUntil(() => Object.FindObjectOfType(typeof(enemyScript)) != null, 5));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J26_AnAffordablePerkIsBoughtAppliedAndResetAtGameOver()
    {
        Master();
        master.gametype = "campaign";
        // With 7 cells, buying the first slot's perk, health+5, leaves 2, so the price is 5. The
        // second press, with 2 cells, is expected to get "refused".
        PlayerPrefs.SetInt("cellsnb", 7);
        Shop.SetActive(true);
        var slot = Shop.GetComponentInChildren<perkmaster>();
        Assert.Equal("health+5", slot.perk);
        slot.GetComponent<Button>().onClick.Invoke();
        Frame.Run(0.3f);
        Assert.Equal(2, PlayerPrefs.GetInt("cellsnb"));
        Assert.Equal(1, PlayerPrefs.GetInt("health+5"));
        // After a sale the slot offers a different perk, and that perk's object must exist in the
        // scene.
        Assert.NotEqual("health+5", slot.perk);
        Assert.True(GameObject.Find(slot.perk) != null);
        slot.GetComponent<Button>().onClick.Invoke();
        // The Animator's recorded triggers list each press in order: the first purchase, then the
        // refusal.
        Assert.Equal(new[] { "accepted", "refused" }, slot.GetComponent<Animator>().triggered);
        Shop.transform.Find("skip").GetComponent<Button>().onClick.Invoke();
        Frame.Run(0.6f);
        Assert.True(master.aPerkWasChosen);
        GameObject fighter = null;
        // The fighter is built from master.player and activated. ApplyPerks is then called by
        // hand, so the owned health+5 gives deathcountmax 25.
        Frame.Build(() => fighter = (GameObject)Object.Instantiate(master.player));
        fighter.SetActive(true);
        Frame.Step();
        fighter.GetComponent<movingplayer>().ApplyPerks();
        Assert.Equal(25, fighter.GetComponent<movingplayer>().deathcountmax);
        // resetperks is expected to set each bought perk's PlayerPrefs entry back to 0.
        master.resetperks();
        Assert.Equal(0, PlayerPrefs.GetInt("health+5"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void BuyingTheLastPerkLeavesTheShopEmpty()
    {
        Master();
        // Every perk except the first is marked owned, and exactly 5 cells are given, so buying
        // the first leaves nothing to sell.
        foreach (var perk in Scenes.Perks.Skip(1)) PlayerPrefs.SetInt(perk.name, 1);
        PlayerPrefs.SetInt("cellsnb", 5);
        Shop.SetActive(true);
        var slot = Shop.GetComponentInChildren<perkmaster>();
        slot.GetComponent<Button>().onClick.Invoke();
        Frame.Run(0.3f);
        Assert.Equal(1, PlayerPrefs.GetInt(Scenes.Perks[0].name));
        Assert.All(master.perksGo, p => Assert.False(p.activeSelf));
        // Closing and reopening the shop must not bring back any perk slot once all are owned.
        Shop.SetActive(false);
        Shop.SetActive(true);
        Assert.All(master.perksGo, p => Assert.False(p.activeSelf));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J25_EnemiesSeeShootTakeBlowsDieAndDropTheirPieces()
    {
        Master();
        // The cells entry and the DynamicRigidbodies value are set before loading; the later count
        // expects every piece plus two cells in master.dynamicRigidbodies.
        PlayerPrefs.SetInt("cells", 1);
        PlayerPrefs.SetInt("DynamicRigidbodies", 40);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        var fighter = master.player1.GetComponent<movingplayer>();
        GameObject spider = null, flyer = null;
        Frame.Build(() =>
        {
            // enemies[0] is the walking spider and enemies[1] the flyer. Both are placed 5 units
            // from the fighter on opposite sides.
            spider = (GameObject)Object.Instantiate(Waves.enemies[0], fighter.transform.position + new Vector3(-5, 0, 0), Quaternion.identity);
            flyer = (GameObject)Object.Instantiate(Waves.enemies[1], fighter.transform.position + new Vector3(5, 0, 0), Quaternion.identity);
        });
        Frame.Run(0.25f);
        var walker = spider.GetComponent<enemyScript>();
        Assert.NotEqual(0f, spider.GetComponent<Rigidbody2D>().velocity.x);            // patrols
        // The two swap sides before the sight triggers: the flyer goes to the left (-5) and the
        // spider to the right (+5).
        flyer.transform.position = fighter.transform.position + new Vector3(-5, 0, 0);
        spider.transform.position = fighter.transform.position + new Vector3(5, 0, 0);
        var seen = fighter.colliderDDD.GetComponent<BoxCollider2D>();
        Frame.Send(flyer.transform.Find("sight").gameObject, "OnTriggerEnter2D", seen);
        Frame.Send(spider.transform.Find("sight").gameObject, "OnTriggerEnter2D", seen);
        Frame.Step();
        // From +5, turning toward the fighter means a moveVector.x of -1.
        Assert.Equal(-1f, walker.moveVector.x);                                          // turns to the fighter
        // The object held in bulletshoot is left out, so only bullets actually fired are counted.
        var shots = Object.FindObjectsOfType(typeof(bullet)).Cast<bullet>().Where(b => b.gameObject != flyer.GetComponent<enemyScript>().bulletshoot).ToList();
        Assert.Single(shots);                                                            // pattern 0: one shot
        // The flyer sits at -5, so its single pattern-0 shot must travel toward +x.
        Assert.True(shots[0].GetComponent<Rigidbody2D>().velocity.x > 0);
        Frame.Run(1.2f);
        Assert.True(flyer.GetComponent<enemyScript>().chargesound.isPlaying);           // rams after the wind-up

        // The fighter's foot collider lands on the head, then a sword blow reaches the first
        // piece; the walker should then be at health 1.
        Frame.Send(walker.transform.Find("anim/head").gameObject, "OnTriggerEnter2D", fighter.GetComponentInChildren<footcollision>().GetComponent<Collider2D>());
        Frame.Send(walker.carres[0], "OnTriggerEnter2D", fighter.epee.GetComponent<swordscript>().repee.GetComponent<BoxCollider2D>());
        Assert.Equal(1, walker.health);
        var fist = fighter.GetComponentsInChildren<poingscript>(true)[0].gameObject;
        // The fist collider is off until activated, so it is switched on the way the punch clip
        // would.
        fist.SetActive(true);                                                            // as the punch clip does
        Frame.Send(flyer.GetComponent<enemyScript>().carres[0], "OnTriggerEnter2D", fist.GetComponent<Collider2D>());
        Assert.Equal(1, flyer.GetComponent<enemyScript>().health);                       // a punch hurts
        // Setting playerparent to the fighter makes the shot count as the fighter's, so it damages
        // the walker's second piece.
        shots[0].playerparent = fighter.gameObject;                                      // a shot sent back by a parry
        Frame.Send(walker.carres[1], "OnTriggerEnter2D", shots[0].GetComponent<Collider2D>());
        // The pieces array is kept before the step because the spider object is destroyed during
        // it.
        var pieces = walker.carres;
        Frame.Step();
        Assert.True(spider == null);
        // Each dropped piece is unparented, tagged Ground and has its ramasse pickup enabled.
        Assert.All(pieces, p => Assert.True(p.transform.parent == null && p.tag == "Ground" && p.GetComponent<ramasse>().enabled));
        Assert.Equal(pieces.Length + 2, master.dynamicRigidbodies.Count(d => d != null));  // and two cells
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void AShooterWhoseTargetIsClearedMidVolleyShootsAgainOnceItSeesTheFighter()
    {
        Master();
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        var fighter = master.player1.GetComponent<movingplayer>();
        var seen = fighter.colliderDDD.GetComponent<BoxCollider2D>();
        // Both positions are frozen so the fighter stays inside the flyer's sight with no floor
        // under it.
        var still = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;   // kept in sight: no ground here
        fighter.GetComponent<Rigidbody2D>().constraints |= still;
        foreach (int pattern in new[] { 1, 2, 8, 10, 13 })                               // aimed shots, a spread, charged shots, a charged blast, a burst
        {
            GameObject flyer = null;
            Frame.Build(() => flyer = (GameObject)Object.Instantiate(Waves.enemies[1], fighter.transform.position + new Vector3(-5, 0, 0), Quaternion.identity));
            var e = flyer.GetComponent<enemyScript>();
            e.pattern = pattern;
            flyer.GetComponent<Rigidbody2D>().constraints |= still;
            Frame.Run(0.25f);                                                            // its sight zone opens
            Frame.Send(flyer.transform.Find("sight").gameObject, "OnTriggerEnter2D", seen);
            Frame.Step();
            // The target is cleared while a volley is pending. After 3.6 s the particle count is
            // stored, the fighter is sighted again, and after 2.5 s more shots must have been
            // played, for each pattern in the list.
            e.target = null;                                                             // cleared while the volley waits
            Frame.Run(3.6f);
            int shots = e.psshoot.playCount;
            Frame.Send(flyer.transform.Find("sight").gameObject, "OnTriggerEnter2D", seen);
            Frame.Run(2.5f);
            Assert.True(e.psshoot.playCount > shots, "pattern " + pattern);
            // Each flyer is destroyed before the next pattern, so only one shooter is alive at a
            // time.
            Object.Destroy(flyer);
        }
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J23_MissionSelectShowsProgressAndTheSummaryFollowsTheLastWorld()
    {
        Master();
        PlayerPrefs.SetInt(Scenes.TutorialPref, 1);
        PlayerPrefs.SetInt("level1done", 1);
        // Times are stored in tenths of a second, so 125 is shown as "12.5s".
        PlayerPrefs.SetFloat("m1time", 125);
        PlayerPrefs.SetInt("m1death", 3);
        PlayerPrefs.SetInt("campaignController", 1);
        PlayerPrefs.SetInt("cellsnb", 9);
        master.gametype = "campaign";                                                    // as the menu's campaign entry sets it
        Transform menu = null;
        Frame.Build(() => menu = Scenes.MissionSelect().transform.Find("campaign menu"));
        Frame.Run(0.2f);
        var slider = menu.transform.Find("missions/mission slider");
        // Maps a mission number to its checkMissionUnlocked under the slider, for example 2 gives
        // child "m2".
        System.Func<int, checkMissionUnlocked> mission = i => slider.Find("m" + i).GetComponent<checkMissionUnlocked>();
        Assert.True(mission(1).done.activeSelf);
        // With only level1done set, m2 is open and not done, while m3 stays locked with its button
        // disabled.
        Assert.True(mission(2).GetComponent<Button>().enabled && !mission(2).locked.activeSelf && !mission(2).done.activeSelf);
        Assert.True(!mission(3).GetComponent<Button>().enabled && mission(3).locked.activeSelf);
        Assert.Equal("12.5s", menu.transform.Find("missions/records/m1 time").GetComponent<Text>().text);
        Assert.Equal("3", menu.transform.Find("missions/records/m1 deaths").GetComponent<Text>().text);
        // With campaignController set to 1 the keyboard hint is expected and the gamepad hint
        // hidden.
        Assert.True(menu.transform.Find("keyboard hint").gameObject.activeSelf && !menu.transform.Find("gamepad hint").gameObject.activeSelf);
        master.countcells.SetActive(true);
        Assert.Equal("9", master.countcells.GetComponent<Text>().text);

        Assert.Equal("m1", EventSystem.current.currentSelectedGameObject.name);
        EventSystem.current.Move(1, 0);
        // The second move right has no effect, because a locked m3 cannot take the selection.
        EventSystem.current.Move(1, 0);                                                  // m3 is locked: the arrow stays on m2
        Frame.Step();
        Assert.Equal("m2", EventSystem.current.currentSelectedGameObject.name);
        Assert.True(slider.localPosition.x < 0);                                           // slides toward mission 2
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 1, 2));
        Assert.Equal("m2", master.chosenworld);

        // In tenths: m1 gets 37250 - 500 = 36750 and m2 to m6 get 100 each, 37250 in all. That is
        // 3725 s, or 1 hour, 2 minutes and 5 seconds; the 3 deaths come from m1death.
        for (int w = 1; w <= 6; w++) PlayerPrefs.SetFloat("m" + w + "time", w == 1 ? 37250 - 5 * 100 : 100);
        PlayerPrefs.SetInt("level6done", 1);
        // Scene 4 holds the summary, and its text is read after a short run.
        Application.LoadLevel(4);
        Frame.Run(0.04f);
        Assert.Equal("game finished in 1 hours 2 minutes and 5 seconds\nyou died 3 times.", GameObject.Find("game finished").GetComponent<Text>().text);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void GameOverWipesThePerksAndProceedRetriesTheLevel()
    {
        Master();
        // A bought perk is set here so game over can be seen wiping it back to 0.
        PlayerPrefs.SetInt("faststeps", 1);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => Waves.enabled, 10));
        Object.Destroy(master.player1);
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("gameover"), 5));
        Assert.Equal(0, PlayerPrefs.GetInt("faststeps"));
        Assert.False(Waves.enabled);
        // Return on the game-over screen retries the same world from level 1.
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        Assert.True(GameObject.Find("m1 level1").activeSelf);
        Assert.True(Frame.RunUntil(() => Waves.enabled, 4));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J27_TutorialBotCameraStopsAndProceedToScene2()
    {
        Master();
        Frame.Build(() => Scenes.Tutorial());
        var bot = GameObject.Find("bot tuto").GetComponent<Botscript>();
        var player = GameObject.Find("player");
        var body = player.GetComponent<movingplayer>().Boxcollider;
        Frame.Run(2);
        // After 2 s the bot must be within 0.1 of (0, 2, 0) and at rest.
        Assert.True((bot.transform.position - new Vector3(0, 2, 0)).magnitude <= 0.1f);    // waits at its first point
        Assert.Equal(Vector2.zero, bot.GetComponent<Rigidbody2D>().velocity);
        // The player's body entering the waypoint trigger moves the bot's next target to (12, 2,
        // 0).
        Frame.Send(GameObject.Find("next way point"), "OnTriggerEnter2D", body);
        Frame.Step();
        Assert.Equal(new Vector3(12, 2, 0), bot.targetPos);
        Frame.Send(GameObject.Find("bot cue"), "OnTriggerEnter2D", bot.GetComponent<Collider2D>());
        Assert.Equal(new[] { "explain" }, bot.sens.GetComponent<Animator>().triggered);
        Assert.Equal(8f, bot.speed);
        // The force field reacts to the player's "ss" child collider and removes the field wall.
        Frame.Send(GameObject.Find("force field"), "OnTriggerEnter2D", player.transform.Find("ss").GetComponent<Collider2D>());
        Frame.Step();
        Assert.True(GameObject.Find("field wall") == null);

        var cam = GameObject.Find("tutorial camera").GetComponent<ChangeCameraVector3>();
        // After the first camera trigger and 6 s, index 1 is active, the trigger pair has swapped,
        // and the camera is near x 20 with orthographic size 12.
        Frame.Send(cam.triggers[0], "OnTriggerEnter2D", body);
        Frame.Run(6);
        Assert.Equal(1, cam.i);
        Assert.True(!cam.triggers[0].activeSelf && cam.triggers[1].activeSelf);
        Assert.True(Mathf.Abs(cam.transform.position.x - 20) < 0.2f && Mathf.Abs(cam.GetComponent<Camera>().orthographicSize - 12) < 0.1f);

        // The exit marks the tutorial done in PlayerPrefs and switches the player off; after 1.1
        // s, Return loads scene 2.
        Frame.Send(GameObject.Find("tutorial exit"), "OnTriggerEnter2D", body);
        Assert.Equal(1, PlayerPrefs.GetInt(Scenes.TutorialPref));
        Assert.False(player.activeSelf);
        Frame.Run(1.1f);
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 2, 2));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J27_TutorialBotWaitsOnWithoutAPlayer()
    {
        Master();
        Frame.Build(() => Scenes.Tutorial());
        var bot = GameObject.Find("bot tuto").GetComponent<Botscript>();
        Frame.Run(2);                                                                    // at rest at its first point
        // With its player cleared, the resting bot must stay still and raise no errors.
        bot.player = null;
        Frame.Run(0.5f);
        Assert.Equal(Vector2.zero, bot.GetComponent<Rigidbody2D>().velocity);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void FromTheMainMenuTheCampaignRunsTheTutorialThenMissionOne()
    {
        // firstuse is set, then Return leaves the title screen before the menu is used.
        PlayerPrefs.SetInt("firstuse", 1);
        Frame.Start(0);
        Frame.Run(0.3f);
        Press(KeyCode.Return);
        master = GameObject.Find("mastergame").GetComponent<gamechooser>();
        // One move up from the default selection reaches the Campaign entry.
        EventSystem.current.Move(0, 1);
        Assert.Equal("Campaign", EventSystem.current.currentSelectedGameObject.name);
        EventSystem.current.Submit();
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 2, 2));
        Frame.Step();
        Assert.Equal("campaign", master.gametype);
        Assert.Null(GameObject.Find("VersusMenu"));
        // The tutorial is not done yet, so scene 2 offers it first, and Return starts it without
        // opening the campaign menu.
        Assert.NotNull(GameObject.Find("play the tutorial"));                            // the tutorial is not done yet
        Press(KeyCode.Return);
        Assert.Null(GameObject.Find("campaign menu"));
        // The Destroy message stands for the end of the bot's closing animation; after it the
        // player can leave through the exit.
        Frame.Send(GameObject.Find("bot tuto").GetComponent<Botscript>().sens, "Destroy");   // the bot's closing animation ends
        Frame.Step();
        Frame.Send(GameObject.Find("tutorial exit"), "OnTriggerEnter2D", GameObject.Find("player").GetComponent<movingplayer>().Boxcollider);
        Frame.Run(1.1f);
        Press(KeyCode.Return);
        // Back in scene 2 with the tutorial done, the missions open with m1 selected; Return then
        // loads world m1 at its spawn point.
        Assert.True(Frame.RunUntil(() => GameObject.Find("missions") != null, 2));       // scene 2 again, the missions open
        Frame.Run(0.5f);
        Assert.Equal("m1", EventSystem.current.currentSelectedGameObject.name);
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 1, 2));
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        Assert.True(GameObject.Find("m1 level1").activeSelf);
        Assert.Equal(GameObject.Find("Camapaignspawnpointplayer1").transform.position, master.player1.transform.position);
        Assert.Empty(Frame.errors);
    }
}
