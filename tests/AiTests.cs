using UnityEngine;
using Xunit;

/// <summary>AI fighters (the prefab's AIcontroller feeding movingplayer.AI) in each mode, spawned as gamechooser does.</summary>
public class AiTests : Host
{
    GameObject eyes;   // the AI's AIcontroller trigger

    // As gamechooser.spawnplayer2 with player2AI: wrapper from the reserve, controller on, fighter placed and on.
    movingplayer Ai(float x)
    {
        var wrapper = Scenes.FighterPool("reserveAi", Scenes.Fighter(true), 1).GetChild(0);
        wrapper.parent = null;
        eyes = wrapper.GetChild(0).gameObject;
        eyes.SetActive(true);
        var mp = wrapper.GetChild(1).GetComponent<movingplayer>();
        mp.transform.position = new Vector3(x, 0, 0);
        mp.playerId = 1;
        mp.tagbody = "player2";
        mp.transform.parent = null;
        mp.gameObject.SetActive(true);
        return mp;
    }

    // A collider entering the AI's trigger, as the physics reports it.
    void Sees(GameObject go) => Frame.Send(eyes, "OnTriggerEnter2D", go.GetComponent<Collider2D>());

    // Flat ground under the fighters: standing on it, no fall.
    static void Floor(params movingplayer[] fighters)
    {
        var ground = FighterTests.Level("Ground");
        foreach (var f in fighters)
        {
            f.GetComponent<Rigidbody2D>().constraints |= RigidbodyConstraints2D.FreezePositionY;
            Frame.Send(f.gameObject, "OnCollisionStay2D", new Collision2D(ground));
        }
    }

    // The match flag as gamechooser.spawnflag places it: a copy, no parent.
    static GameObject Flag(float x, float y)
    {
        var flag = Scenes.Obj("flag(Clone)", null, new Vector3(x, y, 0));
        flag.tag = "flag";
        flag.AddComponent<Rigidbody2D>().isKinematic = true;
        flag.AddComponent<BoxCollider2D>();
        flag.AddComponent<FlagCtrl>();
        return flag;
    }

    [Fact]
    public void J20_MatchAiRunsAtTheHumanAimsAndStrikes()
    {
        var gc = StartVersus("deathmatch");                 // player 2 is an AI
        Assert.True(Frame.RunUntil(() => gc.player2 != null && gc.player2.activeSelf, 5));
        var ai = gc.player2.GetComponent<movingplayer>();
        var human = gc.player1.GetComponent<movingplayer>();
        Assert.True(ai.AI);
        eyes = Object.FindObjectOfType<AIcontrollerTrigger>().gameObject;   // the spawned AI's, switched on
        Frame.Step();
        Floor(human, ai);
        Sees(ai.colliderDDD);                 // every fighter collider enters the arena-wide trigger
        Sees(human.gameObject);
        Sees(human.colliderDDD);
        Assert.True(Frame.RunUntil(() => ai.shoot, 1));   // its ray sees the human ahead (a throw once a spare sword is known)
        Assert.Equal(human.transform, ai.target);
        Assert.True(ai.GetComponent<Rigidbody2D>().velocity.x < 0);

        Assert.True(Frame.RunUntil(() => ai.attackstate, 2));
        Assert.InRange(ai.transform.position.x - human.transform.position.x, 0, 4.8f);
        Assert.Contains(ai.a.triggered, t => t.StartsWith("attack"));   // one of three swings, at random
        FighterTests.Hit(ai, human.cubehead[0]);
        Assert.Equal(1, human.deathcount);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void GroundEnteringTheTriggerIsSkippedAndTheNextEnemyTargeted()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 20);
        FighterTests.Mastergame();
        var human = FighterTests.Spawn(4, "player1", -10);
        var ai = Ai(0);
        Frame.Step();
        Sees(FighterTests.Level("Ground").gameObject);   // a root collider: no parent
        Sees(human.colliderDDD);
        Assert.Equal(human.transform, ai.target);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void Ctf_AiWithoutASwordStillFetchesTheFlagAndCarriesItToTheGoal()
    {
        var gc = StartVersus("capturetheflag");             // player 2 is an AI
        Assert.True(Frame.RunUntil(() => gc.player2 != null && gc.player2.activeSelf, 5));
        var ai = gc.player2.GetComponent<movingplayer>();
        var human = gc.player1.GetComponent<movingplayer>();
        eyes = Object.FindObjectOfType<AIcontrollerTrigger>().gameObject;
        var flag = GameObject.Find("flag(Clone)");
        var goal = GameObject.Find("goal player2");        // the example's map: player2 scores where tg is player1
        Frame.Step();
        ai.transform.position = new Vector3(-5, 0, 0);     // left of the flag: no ground friction here to turn it round
        Floor(human, ai);
        ai.epee.SetActive(false);             // its sword knocked away, no loose sword in sight
        Sees(human.colliderDDD);
        Sees(flag);
        Sees(goal);

        Assert.True(Frame.RunUntil(() => ai.transform.position.x > -0.5f, 3));
        Assert.Equal(flag.transform, ai.movingtarget);
        Frame.Send(flag, "OnCollisionEnter2D", new Collision2D(ai.Boxcollider));
        Frame.Step();
        Assert.True(ai.caryflag && ai.flag.activeSelf);
        Assert.True(Frame.RunUntil(() => ai.transform.position.x > 13.5f, 3));
        Assert.Equal(goal.transform, ai.movingtarget);
        Frame.Send(goal, "OnTriggerEnter2D", ai.Boxcollider);
        Assert.True(gc.flagwonplayer2);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void Domination_AiTakesThePointThenTurnsOnAnEnemySpawnedMeanwhile()
    {
        PlayerPrefs.SetInt("healthdomination", 20);
        FighterTests.Mastergame().gametype = "domination";
        var point = Scenes.Obj("domination point", null, new Vector3(10, 0, 0));
        point.SetActive(false);
        point.AddComponent<BoxCollider2D>().isTrigger = true;
        var ps = Scenes.Add<ParticleSystem>("orb", point);
        var capture = point.AddComponent<changeColorDomin>();
        capture.enabled = false;
        capture.playerTaking = capture.pss = new[] { ps.gameObject };
        capture.gotcha = ps;
        var dom = point.AddComponent<dominationScript>();
        dom.players = new GameObject[4];
        dom.psFight = dom.pslvGain = dom.exp = ps;
        point.SetActive(true);
        var ai = Ai(0);
        Frame.Step();
        Floor(ai);
        Assert.Equal(point.transform, ai.movingtarget);

        var human = FighterTests.Spawn(4, "player1", -20);   // (re)spawns while the AI runs for the point
        Frame.Step();
        Floor(human);
        Sees(human.colliderDDD);
        Assert.True(Frame.RunUntil(() => ai.transform.position.x > 9.5f, 3));
        Frame.Send(point, "OnTriggerEnter2D", ai.Boxcollider);
        Frame.Send(point, "OnTriggerStay2D", ai.Boxcollider);
        Assert.True(Frame.RunUntil(() => dom.playerowned == "player2", 3));
        Frame.Step();
        Assert.Equal(human.transform, ai.movingtarget);
        Assert.Equal(-1f, ai.moveVector.x);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void Climb_AiMadeToGoUpHeadsForTheMarkerAndClimbs()
    {
        PlayerPrefs.SetInt("healthcapturetheflag", 20);
        FighterTests.Mastergame().gametype = "capturetheflag";
        var ai = Ai(0);
        var flag = Flag(8, 10);               // on a ledge up to the right
        var marker = Scenes.Obj("way up", null, new Vector3(-3, 6, 0));   // the way up is the wall on the left
        marker.AddComponent<BoxCollider2D>().isTrigger = true;
        marker.AddComponent<UpColAiScript>();
        var vines = Scenes.Obj("climb", null, new Vector3(-3, 6, 0));
        vines.AddComponent<BoxCollider2D>().isTrigger = true;
        vines.AddComponent<oncollisionup>().scale = false;
        Frame.Step();
        Sees(flag);
        Frame.Send(marker, "OnTriggerEnter2D", ai.Boxcollider);
        Frame.Send(vines, "OnTriggerEnter2D", ai.Boxcollider);
        Frame.Run(0.5f);
        Assert.Equal(marker.transform, ai.movingtarget);
        Assert.Equal(new Vector2(-1, 1), ai.moveVector);
        Assert.True(ai.climbanim);
        Assert.True(ai.transform.position.y > 2);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void Unarmed_AiRunsForALooseSwordRatherThanItsTarget()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 20);
        FighterTests.Mastergame();
        var human = FighterTests.Spawn(4, "player1", -10);
        var ai = Ai(0);
        var sword = (GameObject)Object.Instantiate(human.originepee);   // a dropped sword, landed: a pickup
        sword.transform.parent = null;
        sword.transform.position = new Vector3(10, 0, 0);
        sword.GetComponent<swordramasse>().enabled = true;
        Frame.Step();
        Floor(human, ai);
        Sees(human.colliderDDD);
        ai.epee.SetActive(false);
        Sees(sword.GetComponent<swordscript>().repee);
        Frame.Run(0.1f);
        Assert.Equal(sword.transform, ai.swordtarget);
        Assert.Equal(sword.transform, ai.movingtarget);
        Assert.Equal(1f, ai.moveVector.x);
        Assert.Empty(Frame.errors);
    }
}
