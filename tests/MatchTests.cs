/*
 * Plays versus matches started through Host's StartVersus or through the menus (FromTheMenu), then
 * decides rounds with helpers that replace real play. Blows sends sword-blade contacts to a
 * victim's parts, Kill waits for fighters and knocks victims out, Take and Dominate give player 1
 * the flag or the point, and WinRound picks the rule by mode. Between steps, Frame.Run and
 * RunUntil advance time so that respawns, round ends and menu transitions happen as in the game.
 * Assertions read the gamechooser, its HUD objects and the score table, and each test ends with no
 * script errors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>Versus matches started as the menus start them, fought through the fighters' own hits and contacts.</summary>
public class MatchTests : Host
{
    /// <summary>
    /// A destroyed fighter compares false through Unity's object bool, and an inactive one is not
    /// ready either.
    /// </summary>
    static bool Ready(GameObject f) => f && f.activeSelf;

    /// <summary>
    /// All contacts go out in the same frame, from the killer's blade collider to the victim's
    /// first count parts; Take stops at the part count, so asking for more parts than exist sends
    /// fewer.
    /// </summary>
    static void Blows(GameObject killer, GameObject victim, int count)
    {
        var blade = killer.GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>();
        foreach (var part in victim.GetComponent<movingplayer>().allrigds.Take(count))
            Frame.Contact(blade, "OnTriggerEnter2D", part.GetComponent<Collider2D>());
    }

    /// <summary>Once all are on (and a frame for their tags), six sword blows on each victim in one frame: past health 2 or 5.</summary>
    static void Kill(GameObject killer, params GameObject[] victims)
    {
        // Each wait is capped (5 s here, 1 s for the deaths) and its result is ignored, so a
        // fighter that never appears or never dies shows only in the test's own assertions.
        Frame.RunUntil(() => Ready(killer) && victims.All(Ready), 5f);
        Frame.Step();
        foreach (var v in victims) Blows(killer, v, 6);
        Frame.RunUntil(() => victims.All(v => !v), 1f);
        // The extra 0.1 s lets the match react to the destruction before the caller reads its
        // counters.
        Frame.Run(0.1f);
    }

    /// <summary>
    /// Takes functions, not objects, so each kill reads the fighter the gamechooser holds at that
    /// moment; after a respawn that may be a different object than before.
    /// </summary>
    static void Kill(Func<GameObject> killer, Func<GameObject> victim, int times)
    {
        for (int k = 0; k < times; k++)
        {
            Frame.RunUntil(() => Ready(killer()) && Ready(victim()), 5f);
            Kill(killer(), victim());
        }
    }

    static void Take(GameObject flag, GameObject carrier) =>
        Frame.Send(flag, "OnCollisionEnter2D", new Collision2D(carrier.GetComponent<movingplayer>().Boxcollider));

    /// <summary>Player 1 stands on the point (the physics reports the stay every step) until the target.</summary>
    static void Dominate(gamechooser gc)
    {
        // One enter, then a stay every step, capped at 600 steps so a point that never scores
        // cannot hang the test; the loop stops once player 1 reaches DominationTarget.
        Frame.RunUntil(() => Ready(gc.player1), 5f);
        var point = GameObject.Find("domination point");
        var body = gc.player1.GetComponent<movingplayer>().Boxcollider;
        Frame.Send(point, "OnTriggerEnter2D", body);
        for (int f = 0; f < 600 && gc.DominationPointplayer1 < gc.DominationTarget; f++)
        {
            Frame.Send(point, "OnTriggerStay2D", body);
            Frame.Step();
        }
    }

    /// <summary>Player 1 wins the round by the rule of the current (sub-)mode.</summary>
    static void WinRound(gamechooser gc, string mode)
    {
        Frame.RunUntil(() => Ready(gc.player1) && Ready(gc.player2), 5f);
        // Three kills of player 2 use up all 3 lives that VersusPrefs sets.
        if (mode == "deathmatch") Kill(() => gc.player1, () => gc.player2, 3);
        if (mode == "capturetheflag")
        {
            // A frame for the spawned flag, the pick-up by player 1, then player 1's body entering
            // its own goal.
            Frame.Step();
            Take(GameObject.Find("flag(Clone)"), gc.player1);
            Frame.Step();
            Frame.Send(GameObject.Find("goal player1"), "OnTriggerEnter2D", gc.player1.GetComponent<movingplayer>().Boxcollider);
        }
        if (mode == "domination") Dominate(gc);
        // Two seconds let the round-end code run before the caller checks it.
        Frame.Run(2f);
    }

    /// <summary>
    /// Return, then 4 s for what follows: the next round, or the score table after the last one.
    /// </summary>
    static void Proceed() { Press(KeyCode.Return); Frame.Run(4f); }

    /// <summary>A match set up in the versus menu by <paramref name="setUp"/>, then proceed and the first world, m1.</summary>
    static gamechooser FromTheMenu(Action setUp)
    {
        // The versus menu (scene 2) is reached from scene 0; after setUp changes rows, two Returns
        // 0.6 s apart go on, and scene 1 must load within 2 s or the test fails here.
        var gc = ShowVersusMenu();
        setUp();
        Frame.Run(0.1f);
        Press(KeyCode.Return);
        Frame.Run(0.6f);
        Press(KeyCode.Return);
        Assert.True(Frame.RunUntil(() => Application.loadedLevel == 1, 2f));
        Frame.Step();
        return gc;
    }

    /// <summary>A slider row of the set-up moved to <paramref name="value"/>, as a player drags it.</summary>
    static void Slide(string row, int value) => GameObject.Find(row).GetComponent<Slider>().value = value;

    /// <summary>
    /// Counts instantiated icons, named with Unity's (Clone) suffix, among counter1's direct
    /// children only.
    /// </summary>
    static int Icons(gamechooser gc, string icon) => gc.counter1.transform.Cast<Transform>().Count(t => t.gameObject.name == icon + "(Clone)");

    [Fact]
    public void J8_SetUpReadsTheMenuSettingsAndSpawnsFromThePools()
    {
        // humans 1 and ais 1 make slot 2 human and slot 3 AI (in VersusPrefs, n = 2 gives 0 < 1
        // and n = 3 gives 1 < 1 + 1), which the AI checks below confirm.
        var gc = StartVersus("deathmatch", "m2", ais: 1, humans: 1, settings: () =>
        {
            PlayerPrefs.SetInt("numberoflivesperrounddeathmatch", 4);
            PlayerPrefs.SetInt("startwithshieldsdeathmatch", 0);
            PlayerPrefs.SetInt("healthdeathmatch", 6);
        });
        // The lives setting of 4 becomes gc.deathcount; map set m2 becomes choicedlevels, with
        // exactly one of its maps switched on.
        Assert.Equal(4, gc.deathcount);
        var world = GameObject.Find("world deathmatch level").GetComponent<mlevels>();
        Assert.Same(world.m2, gc.choicedlevels);
        Assert.Single(world.m2, map => map.activeSelf);

        // gc.i indexes the active map, so player 1 stands on its spawnpointplayer1; keyboard ids
        // 4, 5 and 6 go to the three players, and the empty slot 4 keeps 0.
        Assert.True(Frame.RunUntil(() => gc.player3, 3f));
        var spawns = gc.choicedlevels[gc.i].transform;
        Assert.Equal(spawns.Find("spawnpointplayer1").position, gc.player1.transform.position);
        Assert.True(gc.player3.GetComponent<movingplayer>().AI && !gc.player2.GetComponent<movingplayer>().AI);
        Assert.Equal(new[] { 4, 5, 6, 0 }, gc.idplayers);
        Assert.Equal("player3", gc.player3.GetComponent<movingplayer>().tagbody);
        Assert.Same(gc.player3, gc.healthbarplayer3.GetComponent<healthbar>().player);
        Assert.True(gc.healthbarplayer3.activeInHierarchy && !gc.healthbarplayer4.activeInHierarchy);
        Assert.True(gc.player2imagefull.activeSelf && gc.player3image.activeSelf && !gc.player1imagefull.activeSelf);
        Assert.All(new[] { gc.player1, gc.player2, gc.player3 }, f => Assert.False(f.GetComponent<movingplayer>().shieldg.activeSelf));

        var bar = gc.healthbarplayer1.GetComponent<healthbar>();
        Frame.RunUntil(() => Ready(gc.player1) && Ready(gc.player2), 5f);
        Frame.Step();
        // At health 6, five blows leave player 1 one part from death and bring up the warning
        // frame; the bar's maximum is (6 − 3) × 1.22 = 3.66.
        Blows(gc.player2, gc.player1, 5);                                                   // one part from death
        Assert.True(Frame.RunUntil(() => bar.frectangle.activeSelf, 2f));                  // the last-hit warning
        Assert.Equal((6 - 3) * 1.22f, bar.filrect.GetComponent<Slider>().maxValue);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J9_LivesEndTheRounds_RoundWinsTheMatch_StatsAwardsAndBackToMenu()
    {
        var gc = StartVersus("deathmatch");
        WinRound(gc, "deathmatch");
        // Three kills end the round, and the HUD shows 3 both as text and as three kill icons; the
        // map index is kept so the test can check that round 2 uses another map.
        Assert.Equal(3, gc.killcountplayer1);
        Assert.Equal(3, gc.player2deathcount);
        Assert.Equal(1, gc.roundwonplayer1);
        Assert.Equal("1", gc.player1won.GetComponentInChildren<Text>().text);       // Getwinnb
        var hud = gc.counter1.GetComponent<counter>();
        Assert.Equal("3", hud.killText.text);
        Assert.Equal(3, Icons(gc, "kill icon"));
        int map = gc.i;

        Proceed();
        Assert.Equal("round 2", gc.roundtxt.text);
        Assert.True(gc.choicedlevels[gc.i].activeSelf && !gc.choicedlevels[map].activeSelf);
        Assert.Equal("0", hud.killText.text);
        WinRound(gc, "deathmatch");
        Proceed();
        Frame.Run(1f);

        // The second round win (2 are needed) opens the score table with player 1's crown, 6 kills
        // and 6 deaths counted over both rounds.
        Assert.True(gc.tableaudesscores.activeSelf && gc.couronne1.activeSelf && !gc.couronne2.activeSelf);
        Assert.Equal(6, gc.statcounterplayer1.GetComponent<statscounter>().numberofkills);
        Assert.Equal(6, gc.statcounterplayer2.GetComponent<statscounter>().numberofdeaths);
        Assert.Equal("2", gc.scoringplayer1.Find("rounds").GetComponent<Text>().text);   // syncRealtimeWins
        Assert.True(gc.scoringplayer1.Find("best").gameObject.activeSelf);                // comparewins
        // timeFought counts tenths of a second as an int, so 453 would print as 45s.
        Assert.Equal(gc.timeFought / 10 + "s", gc.tableaudesscores.transform.Find("time").GetComponent<Text>().text);
        // x −10 is player 1's slot for the most-kills badge.
        Assert.True(gc.rdorenk.gameObject.activeSelf && gc.rdorenk.localPosition.x == -10);     // most kills: player 1

        // Escape from the score table goes back to scene 0, where the gamechooser no longer
        // exists.
        Press(KeyCode.Escape);
        Frame.Run(0.5f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(gc);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J9_DoubleKnockOutOnLastLivesGoesToSlowMotionSuddenDeath_JudgedOnce()
    {
        // Health 5 with 3 lives: two rounds of single kills each way use two lives each, then both
        // die in the same frame from six blows each, which counts as a tie (equality) and shows
        // the deuce object.
        var gc = StartVersus("deathmatch", settings: () => PlayerPrefs.SetInt("healthdeathmatch", 5));
        Func<GameObject> p1 = () => gc.player1, p2 = () => gc.player2;
        for (int k = 0; k < 2; k++) { Kill(p2, p1, 1); Kill(p1, p2, 1); }
        Frame.RunUntil(() => Ready(gc.player1) && Ready(gc.player2), 5f);
        Frame.Step();
        Blows(gc.player1, gc.player2, 6);
        Blows(gc.player2, gc.player1, 6);
        Frame.Run(1f);
        Assert.True(gc.equality && gc.deuceobject.activeSelf);

        // After the tie both respawn with one life left; four blows damage player 2, and holding
        // it 3 units right of player 1 for 20 frames brings a time scale of 0.2 with the zoom
        // camera shown.
        Assert.True(Frame.RunUntil(() => Ready(gc.player1) && Ready(gc.player2), 5f));
        Assert.Equal(2, gc.player2deathcount);                 // one life left each
        Frame.Step();
        Blows(gc.player1, gc.player2, 4);                    // past 3 damaged parts: damage
        for (int f = 0; f < 20; f++)
        {
            gc.player2.transform.position = gc.player1.transform.position + new Vector3(3, 0, 0);
            Frame.Step();
        }
        Assert.Equal(0.2f, Time.timeScale);
        Assert.True(gc.newcamchild.activeSelf && gc.rond.activeSelf);

        // The final kill restores normal time within 6 s; the round is judged once, so after
        // Proceed roundcount is 2 with one win for player 1 and none for player 2.
        Kill(gc.player1, gc.player2);
        Frame.Run(6f);
        Assert.Equal(1f, Time.timeScale);
        Proceed();
        Frame.Run(3f);
        Assert.Equal(2, gc.roundcount);
        Assert.Equal(1, gc.roundwonplayer1);
        Assert.Equal(0, gc.roundwonplayer2);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J10_FlagCarriedToTheGoalWinsTheRound_ADroppedFlagLostInTheVoidComesBack()
    {
        var gc = FromTheMenu(() =>
        {
            Select("mode right");                                                            // capture the flag
            Select("rounds right");                                                          // 2 rounds to win
            Slide("health", 2);
        });
        // Taking the flag destroys the flag object lying on the map and shows the one the carrier
        // holds.
        Assert.True(Frame.RunUntil(() => Ready(gc.player1) && Ready(gc.player2), 4f));
        var flag = GameObject.Find("flag(Clone)");
        Frame.Step();
        Take(flag, gc.player1);
        Frame.Step();
        var carrier = gc.player1.GetComponent<movingplayer>();
        Assert.True(carrier.caryflag && carrier.flag.activeSelf && !flag);

        // Killing the carrier leaves exactly one object tagged flag; sent downward at 5 into the
        // bumper, it is thrown up faster than 5, and the void destroys it while a new flag(Clone)
        // appears.
        Kill(gc.player2, gc.player1);
        var dropped = GameObject.FindGameObjectsWithTag("flag").Single().GetComponent<Rigidbody2D>();
        dropped.velocity = new Vector2(0, -5);
        Frame.Send(GameObject.Find("bumper"), "OnTriggerEnter2D", dropped.GetComponent<Collider2D>());
        Assert.True(dropped.velocity.y > 5);                                                  // bumpFlag
        Frame.Send(GameObject.Find("void"), "OnTriggerEnter2D", dropped.GetComponent<Collider2D>());
        Frame.Step();
        Assert.False(dropped);
        Assert.NotNull(GameObject.Find("flag(Clone)"));                                      // ontriggerdestroy

        // With player 1 back, it carries the flag home: the goal shows its flag and counter1 gets
        // one flag icon, and round 2 starts with a flag again.
        Frame.RunUntil(() => Ready(gc.player1), 3f);
        WinRound(gc, "capturetheflag");
        Assert.True(GameObject.Find("goal player1").GetComponent<onflagenter>().flug.activeSelf);
        Assert.Equal(1, gc.roundwonplayer1);
        Assert.Equal(1, Icons(gc, "flag icon"));
        Proceed();
        Assert.Equal(2, gc.roundcount);
        Assert.NotNull(GameObject.Find("flag(Clone)"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J11_PointLeftNeutralUntilTheMapSwap_ThenItsOwnerScoresToTheTarget()
    {
        // In a 30 s round nobody scores, so the point stays neutral until the map swaps, which
        // must happen within 31 s.
        var gc = StartVersus("domination", settings: () => PlayerPrefs.SetInt("timeperround", 30));
        Assert.True(gc.slidersdomin.All(s => s.activeSelf));
        int map = gc.i;
        Assert.True(Frame.RunUntil(() => gc.swapmapanim.triggered.Contains("swap"), 31f));
        // The swap leaves the old neutral count at most 1, moves gc.i to another map and empties
        // gc.player1, which must reappear within 4 s.
        Assert.True(gc.DominationPointNull <= 1);             // the neutral pool of the old map is gone
        Assert.NotEqual(map, gc.i);
        Assert.False(gc.player1);
        Assert.True(Frame.RunUntil(() => Ready(gc.player1), 4f));

        // Player 1 holds the point up to the target: it becomes the owner, its win marker shows,
        // and a non-fighter collider entering the point is destroyed.
        Dominate(gc);
        Assert.Equal("player1", gc.dominationOwner);
        Assert.True(gc.slidersdominPlayerWin[0].activeSelf && !gc.slidersdominPlayerWin[1].activeSelf);
        var junk = Scenes.Add<BoxCollider2D>("junk");
        Frame.Send(GameObject.Find("domination point"), "OnTriggerEnter2D", junk);
        Frame.Run(1f);
        Assert.False(junk);                                                                  // domindestroy
        Assert.True(gc.playerwinner[0].activeSelf && !gc.playerwinner[1].activeSelf);
        // The score of at least 10 is mirrored in the text and the slider; 2 s later the end
        // circle's first fill is almost full and the second is empty.
        Assert.True(gc.DominationPointplayer1 >= 10);
        Assert.Equal("Player 1 /  " + gc.DominationPointplayer1, gc.playerpoints[0].GetComponent<Text>().text);
        Assert.Equal(gc.DominationPointplayer1, gc.slidersdomin[0].GetComponent<Slider>().value);
        Frame.Run(2f);
        var shares = gc.dominend.GetComponentsInChildren<Image>(true);
        Assert.True(shares[0].fillAmount > 0.99f && shares[1].fillAmount == 0);   // cercledomin: all of it is player 1's
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J12_MashupRerollsTheSubModeEachRoundAndJudgesItByItsRule()
    {
        // A fixed seed makes the sub-mode rolls the same on every run, so the loop below plays a
        // known sequence.
        Random.InitState(1);
        var gc = StartVersus("mashup", settings: () => PlayerPrefs.SetInt("numberofroundsmashup", 3));
        // The 3 lives and the target of 10 come from the mashup keys that VersusPrefs writes.
        Assert.Equal(3, gc.deathcount);
        Assert.Equal(10, gc.DominationTarget);
        var seen = new System.Collections.Generic.List<string>();
        for (int round = 1; round <= 3; round++)
        {
            string mode = gc.sousgametype;
            seen.Add(mode);
            Assert.Contains(mode, new[] { "deathmatch", "capturetheflag", "domination" });
            WinRound(gc, mode);
            Assert.Equal(round, gc.roundwonplayer1);
            Assert.Equal(0, gc.DominationPointplayer1);
            Proceed();
        }
        Assert.True(seen.Distinct().Count() > 1);
        Assert.Equal(seen.Count(m => m == "deathmatch"), Icons(gc, "round icon"));
        Assert.Equal(seen.Count(m => m == "domination"), Icons(gc, "domination icon"));
        Assert.True(gc.tableaudesscores.activeSelf);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J12_MashupSetUpInTheMenuPlaysItsLivesAndPoints()
    {
        // Here the menu gives lives 2, so deathcount is 2, and the point target is 250 rather than
        // the 10 that VersusPrefs writes.
        var gc = FromTheMenu(() =>
        {
            Select("mode left");                                                             // mashup
            Slide("lives", 2);
            Slide("health", 2);
        });
        Assert.Equal((2, 250), (gc.deathcount, gc.DominationTarget));
        // One kill costs player 2 a life, not the round: it respawns with one death, and player 1
        // has no round yet.
        Kill(() => gc.player1, () => gc.player2, 1);
        Assert.True(Frame.RunUntil(() => Ready(gc.player2), 5f));                            // back for its second life
        Assert.Equal((1, 0), (gc.player2deathcount, gc.roundwonplayer1));
        Assert.Empty(Frame.errors);
    }

    // Faults mended (each test fails without its mend).

    [Fact]
    public void KillsSteppingPastTheTargetInOneFrameStillEndTheRound()
    {
        // With two AIs and a kill target of 2, one kill and then a double kill in one frame take
        // player 1's count from 1 straight to 3, past 2; the round must still go to player 1.
        var gc = StartVersus("deathmatch", ais: 2, settings: () => PlayerPrefs.SetInt("countdeathmatchmode", 1));
        Kill(() => gc.player1, () => gc.player2, 1);
        Frame.RunUntil(() => Ready(gc.player2) && Ready(gc.player3), 5f);
        Kill(gc.player1, gc.player2, gc.player3);
        Assert.Equal(3, gc.killcountplayer1);
        Frame.Run(1f);
        Assert.Equal(1, gc.roundwonplayer1);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void ControllerIdsArePackedPerDevice_PlayerFourTakesTheFreeIdWithNoThirdPlayer()
    {
        // player1controller 1 gives player 1 gamepad id 0, so keyboard ids start at 4 for the next
        // players; player4AI is set after the set-up while slot 3 stays empty.
        var gc = StartVersus("deathmatch", settings: () => PlayerPrefs.SetInt("player1controller", 1));
        PlayerPrefs.SetInt("player4AI", 1);                  // slot 4 with slot 3 empty (left behind the set-up screen, which fills slots in order)
        Assert.True(Frame.RunUntil(() => gc.player4, 3f));
        Assert.Equal(new[] { 0, 4, 5 }, new[] { gc.idplayers[0], gc.idplayers[1], gc.idplayers[3] });   // a gamepad, then keyboards 4, 5

        // The nested non-public iterator type is built by reflection with gc as its argument and
        // run as a coroutine; one Step gives slot 4 id 5 again.
        gc.idplayers[3] = 0;                                             // the generator form of the spawn gives the same ids
        var respawn = (System.Collections.IEnumerable)Activator.CreateInstance(typeof(gamechooser).GetNestedType("RespawnPlayersCoroutine", System.Reflection.BindingFlags.NonPublic), new object[] { gc });
        gc.StartCoroutine(respawn.GetEnumerator());
        Frame.Step();
        Assert.Equal(5, gc.idplayers[3]);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void RoundSetUpWithTheAiPoolStillEmptySpawnsANewAi()
    {
        var gc = StartVersus("deathmatch");
        // Right after the level loads, the AI pool is still empty, yet spawnplayers run by hand
        // yields an AI player 2 within one step.
        Assert.Equal(0, gc.reserveAi.childCount);                        // the pools are still filling, players first
        gc.StartCoroutine(gc.spawnplayers());
        Frame.Step();
        Assert.True(gc.player2 && gc.player2.GetComponent<movingplayer>().AI);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void FewestDeathsBadgeGoesToTheActivePlayerWithFewestWhenBothDied()
    {
        // One round to win: player 1 dies once, then wins with three kills, so the fewest-deaths
        // badge lands at x −10, player 1's slot.
        var gc = StartVersus("deathmatch", settings: () => PlayerPrefs.SetInt("numberofroundsdeathmatch", 1));
        Kill(() => gc.player2, () => gc.player1, 1);
        WinRound(gc, "deathmatch");
        Proceed();
        Frame.Run(1f);
        Assert.True(gc.tableaudesscores.activeSelf);
        Assert.True(gc.rdorenb.gameObject.activeSelf && gc.rdorenb.localPosition.x == -10);   // 1 death against 3
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void RematchIntoAnotherModeReadsItsRoundTotal_ShowsItsRoundIcons_AndCountsTimeOnce()
    {
        // A domination round, then Y for a rematch loaded directly as deathmatch. One second adds
        // 10 tenths to timeFought, so time is counted once. One round win shows 1 and round 2
        // follows without the score table, since 2 wins are needed.
        var gc = StartVersus("domination");
        WinRound(gc, "domination");
        Frame.Run(4f);
        Press(KeyCode.Y);                                          // rematch: back to the set-up
        Assert.Equal(2, Application.loadedLevel);
        VersusPrefs("deathmatch");                                 // the set-up, then its map selector
        gc.gametype = "deathmatch";
        Application.LoadLevel(1);
        Frame.Run(3f);
        int tenths = gc.timeFought;
        Frame.Run(1f);
        Assert.Equal(tenths + 10, gc.timeFought);

        WinRound(gc, "deathmatch");
        Assert.Equal("1", gc.counter1.GetComponent<counter>().wonText.text);
        Proceed();
        Assert.Equal(2, gc.roundcount);
        Assert.False(gc.tableaudesscores.activeSelf);
        Assert.Empty(Frame.errors);
    }
}
