/*
 * Drives single fighters outside any match scene. Mastergame builds a disabled gamechooser that
 * holds only the arrays and hidden counters the fighter writes to, Spawn takes a fighter from a
 * pool built by Scenes.FighterPool, and Level makes tagged colliders. Each test then holds keys
 * through Input.SetKey, advances time with Frame and feeds contacts by hand through Frame.Send or
 * Frame.Contact. Assertions read velocities, sprite tints, counters and the match object's
 * records, and every test ends with no script errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The fighter prefab driven as in a match: keys through Rewired, contacts as the physics reports them.</summary>
public class FighterTests : Host
{
    // The few match objects the fighter reads (a local stand-in for the mastergame of the match scene).
    internal static gamechooser Mastergame()
    {
        // Disabled, so the gamechooser runs none of its own per-frame code and only carries the
        // fields set below.
        var g = new GameObject("mastergame").AddComponent<gamechooser>();
        g.enabled = false;
        g.gametype = "deathmatch";
        g.y = 0;
        g.y2 = 10;
        // These are the slots a dying fighter fills: J19 finds 9 scattered parts among the 11
        // dynamicRigidbodies slots and the dropped sword among the 30 thrownepee slots.
        g.dynamicRigidbodies = new GameObject[11];
        g.thrownepee = new GameObject[30];
        g.choicedlevels = new GameObject[0];
        // Inactive holders give damage and kill credit somewhere to land: J14 reads damagedealt
        // from player 1's stats and J19 reads counter1's kill flag.
        g.statcounterplayer1 = Hidden<statscounter>();
        g.statcounterplayer2 = Hidden<statscounter>();
        g.counter1 = Hidden<counter>();
        g.counter2 = Hidden<counter>();
        return g;
    }

    /// <summary>
    /// The object is switched off before AddComponent, so Unity holds back the component's Awake
    /// and OnEnable and only its fields are used.
    /// </summary>
    static GameObject Hidden<T>() where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        go.AddComponent<T>();
        return go;
    }

    // As gamechooser.spawnplayers: the first fighter of the reserve, placed, given its id and tag, switched on.
    internal static movingplayer Spawn(int id, string tag, float x)
    {
        // Unparenting the first child of the pool takes it out of the pool, so the position set
        // next is in world space.
        var f = Scenes.FighterPool("reservePlayer", Scenes.Fighter(false), 1).GetChild(0).gameObject;
        f.transform.parent = null;
        f.transform.position = new Vector3(x, 0, 0);
        var mp = f.GetComponent<movingplayer>();
        // Ids 4 and 5 are the keyboard ids the match gives its first two players; in these tests
        // id 4 answers to D, A, Space, LeftShift, F and G, and id 5 answers to Keypad1.
        mp.playerId = id;
        mp.tagbody = tag;
        f.SetActive(true);
        return mp;
    }

    internal static Collider2D Level(string tag)
    {
        // The tag is what the fighter goes by: a Ground contact lets it jump, a Wall contact lets
        // it kick off.
        var go = new GameObject(tag) { tag = tag };
        return go.AddComponent<BoxCollider2D>();
    }

    /// <summary>
    /// Reports the blade collider (repee) of the sword held in epee entering the part's trigger, as
    /// the physics would during a swing.
    /// </summary>
    internal static void Hit(movingplayer attacker, GameObject part) =>
        Frame.Contact(attacker.epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>(), "OnTriggerEnter2D", part.GetComponent<Collider2D>());

    static Color Tint(GameObject part) => part.GetComponent<SpriteRenderer>().color;

    [Fact]
    public void J13_RunsStopsJumpsDoubleJumpsWallJumpsAndDashes()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 20);
        Mastergame();
        var p = Spawn(4, "player1", 0);
        var body = p.GetComponent<Rigidbody2D>();
        var ground = Level("Ground");
        // One frame first, so the new fighter has started before contacts reach it; the ground
        // stay and 0.4 s then let it settle.
        Frame.Step();
        Frame.Send(p.gameObject, "OnCollisionStay2D", new Collision2D(ground));
        Frame.Run(0.4f);

        Input.SetKey(KeyCode.D, true);
        Frame.Run(0.04f);
        Assert.Equal(11.6f, body.velocity.x, 3);        // start speed 15 - 5, plus 800 force
        Assert.Equal(1f, p.animobject.transform.localScale.x);
        Input.SetKey(KeyCode.D, false);
        Frame.Run(0.4f);
        Assert.Equal(0f, body.velocity.x);

        float vy = body.velocity.y;
        Press(KeyCode.Space);
        Assert.Equal(vy + 24 - 4, body.velocity.y, 3);  // 12000 jump, two steps of gravity
        Assert.Contains("jump", p.a.triggered);
        Frame.Send(p.gameObject, "OnCollisionExit2D", new Collision2D(ground));
        Frame.Run(0.3f);
        vy = body.velocity.y;
        Press(KeyCode.Space);
        Assert.Equal(vy + 18 - 4, body.velocity.y, 3);  // second jump at 75 %

        // A Wall contact with A and Space held in the same step gives the wall jump and switches
        // movespeed to movespeedjump; velocity is zeroed first, so the step's result can be
        // compared exactly.
        Frame.Send(p.gameObject, "OnCollisionStay2D", new Collision2D(Level("Wall")));
        body.velocity = Vector2.zero;
        Input.SetKey(KeyCode.A, true);
        Input.SetKey(KeyCode.Space, true);
        Frame.Step();
        Assert.Equal(new Vector2(20, 28 - 2), body.velocity);   // kick off the wall, 14000 up
        Assert.Equal(p.movespeedjump, p.movespeed);
        Input.SetKey(KeyCode.A, false);
        Input.SetKey(KeyCode.Space, false);
        Frame.Send(p.gameObject, "OnCollisionExit2D", new Collision2D(Level("Wall")));
        Frame.Run(1f);

        // From rest, D with LeftShift for one step sets x velocity to exactly 40 and fires the
        // dash trigger; 0.2 s after release the body is at rest in both axes.
        body.velocity = Vector2.zero;
        Input.SetKey(KeyCode.D, true);
        Input.SetKey(KeyCode.LeftShift, true);
        Frame.Step();
        Assert.Equal(40f, body.velocity.x, 3);
        Assert.Contains("dash", p.a.triggered);
        Input.SetKey(KeyCode.D, false);
        Input.SetKey(KeyCode.LeftShift, false);
        Frame.Run(0.2f);
        Assert.Equal(Vector2.zero, body.velocity);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J18_KicksSlowTheFighterThenGiveBackItsPerkSpeed()
    {
        // With the faststeps perk set and the game type campaign, the explicit ApplyPerks call
        // raises the default speed. A kick (G) drops movespeed to 1000, and the second kick lands
        // 0.2 s in while the first is still slowing; 0.6 s later both the default and the current
        // speed are the perk speed again, not the 1000 of a kick.
        PlayerPrefs.SetInt("faststeps", 1);
        Mastergame().gametype = "campaign";
        var p = Spawn(4, "player1", 0);
        Frame.Step();
        p.ApplyPerks();                                  // 40000 * 1.2
        Press(KeyCode.G);
        Assert.Equal(1000f, p.movespeed);
        Frame.Run(0.2f);
        Press(KeyCode.G);                                // a second kick before the first ends
        Frame.Run(0.6f);
        Assert.Equal(48000f, p.movespeeddefault, 1);
        Assert.Equal(48000f, p.movespeed, 1);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J14_SwordAndPunchHitsRedden_ArmourWhitens_RegenGreys()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 20);
        var master = Mastergame();
        var p1 = Spawn(4, "player1", 0);
        var p2 = Spawn(5, "player2", 2);
        Frame.Step();
        Press(KeyCode.F);
        Assert.True(p1.attackstate);
        var head = p2.cubehead[0];
        float vx = p2.GetComponent<Rigidbody2D>().velocity.x;

        // One sword hit on a head part tints it red, raises p2's deathcount to 1, pushes p2 toward
        // +x (away from p1 at x 0), starts the part's particles, records the attacker's tag and
        // adds 1 to player 1's damagedealt.
        Hit(p1, head);
        Assert.Equal(new Color(0.9f, 0, 0, 1), Tint(head));
        Assert.Equal(1, p2.deathcount);
        Assert.True(p2.GetComponent<Rigidbody2D>().velocity.x > vx);
        Assert.True(head.GetComponent<bx>().ps.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("player1", p2.lasttouchedobject);
        Assert.Equal(1, master.statcounterplayer1.GetComponent<statscounter>().damagedealt);

        Frame.Run(p2.timeregen + 0.1f);
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f, 1), Tint(head));
        Assert.Equal(0, p2.deathcount);
        Hit(p1, head);
        Assert.Equal(new Color(0.9f, 0, 0, 1), Tint(head));
        Assert.Equal(1, p2.deathcount);

        // A part tinted this blue counts as armoured: the hit only whitens it and deathcount stays
        // at 1.
        p2.cubehead[1].GetComponent<SpriteRenderer>().color = new Color(0.26f, 0.5f, 1f, 1f);
        Hit(p1, p2.cubehead[1]);
        Assert.Equal(Color.white, Tint(p2.cubehead[1]));
        Assert.Equal(1, p2.deathcount);

        // The fist collider stays inactive until it is switched on; one Step lets it start before
        // it reports a third part, which raises deathcount to 2.
        var fist = p1.GetComponentsInChildren<poingscript>(true)[0];
        fist.gameObject.SetActive(true);                 // as the punch clip does
        Frame.Step();
        Frame.Contact(fist.GetComponent<Collider2D>(), "OnTriggerEnter2D", p2.cubehead[2].GetComponent<Collider2D>());
        Assert.Equal(new Color(0.9f, 0, 0, 1), Tint(p2.cubehead[2]));
        Assert.Equal(2, p2.deathcount);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J14_EachPunchChecksUpToFourParts_AnOwnerlessWeaponMeetsASwingingBladeWithoutError()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 20);
        Mastergame();
        var p1 = Spawn(4, "player1", 0);
        var p2 = Spawn(5, "player2", 2);
        Frame.Step();
        var fist = p1.GetComponentsInChildren<poingscript>(true)[0];
        // Punch 0 reaches allrigds 0 to 2 and punch 1 reaches 3 to 5; all six end red, so the fist
        // still damages on its second activation.
        for (int punch = 0; punch < 2; punch++)
        {
            fist.gameObject.SetActive(true);             // as each punch clip does
            Frame.Step();
            for (int i = 0; i < 3; i++)
                Frame.Contact(fist.GetComponent<Collider2D>(), "OnTriggerEnter2D", p2.allrigds[punch * 3 + i].GetComponent<Collider2D>());
            fist.gameObject.SetActive(false);
        }
        Assert.All(p2.allrigds.Take(6), r => Assert.Equal(new Color(0.9f, 0, 0, 1), Tint(r.gameObject)));

        // A weapon lying loose that no fighter ever held (as the weapon table serves them).
        var loose = Object.Instantiate(Scenes.Fighter(false).transform.Find("fix/anim/dep/hammer").gameObject);
        loose.SetActive(true);
        Frame.Step();
        Press(KeyCode.Keypad1);
        Assert.True(p2.attackstate);
        Frame.Send(loose, "OnCollisionEnter2D", new Collision2D(p2.epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>()));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J19_PastHealthTheFighterScattersIsCreditedAndDropsFlagAndWeapons()
    {
        PlayerPrefs.SetInt("healthdeathmatch", 2);
        var master = Mastergame();
        var p1 = Spawn(4, "player1", 0);
        var p2 = Spawn(5, "player2", 2);
        Frame.Step();
        p2.getflag = true;
        Frame.Step();
        // References are taken before the death, because p2 itself is destroyed.
        var parts = p2.allrigds.Select(r => r.gameObject).ToArray();
        var sword = p2.epee;
        var flag = p2.flagcc;

        for (int i = 0; i < 3; i++) Hit(p1, parts[i]);
        Frame.Run(0.1f);
        Assert.False(p2);
        Assert.Equal(1, master.killcountplayer1);
        Assert.True(master.counter1.GetComponent<counter>().kill);
        // Nine parts end unparented and listed in dynamicRigidbodies; the sword joins thrownepee
        // and is retagged Ground, and the flag is unparented and tagged flag.
        Assert.Equal(9, parts.Count(x => x.transform.parent == null && master.dynamicRigidbodies.Contains(x)));
        Assert.Contains(sword, master.thrownepee);
        Assert.Equal("Ground", sword.tag);
        Assert.Null(flag.transform.parent);
        Assert.Equal("flag", flag.tag);

        // After 37 more seconds every scattered part has been destroyed.
        Frame.Run(37f);
        Assert.DoesNotContain(parts, x => x);
        Assert.Empty(Frame.errors);
    }
}
