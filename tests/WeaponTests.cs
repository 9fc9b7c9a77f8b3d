/*
 * Spawns two fighters in a deathmatch mastergame and plays weapon exchanges between them mostly
 * through key presses. The checks cover velocities, sprite tints, prefab flags, stat counters and
 * rumble values. Player 1 attacks with F, throws with H while D is held, kicks with G and uses R,
 * while player 2 guards with Keypad5 and swings with Keypad1. Where an animation clip would switch
 * a hitbox or the gun's fire on, the helpers toggle that object off and on themselves. Contacts
 * are delivered with Frame.Contact rather than by physics. Red and Blue are the exact tints
 * expected on a wounded part and on armour.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Weapons, shield, kick, pick-ups and rumble of the fighter prefab, driven as in a match.</summary>
public class WeaponTests : Host
{
    static readonly Color Red = new Color(0.9f, 0, 0, 1), Blue = new Color(0.26f, 0.5f, 1f, 1f);
    /// <summary>
    /// master is set by Two and read by Throw and the tests, so it is only usable after Two has
    /// run.
    /// </summary>
    gamechooser master;

    static Collider2D Col(Component c) => c.GetComponent<Collider2D>();
    static Color Tint(Component c) => c.GetComponent<SpriteRenderer>().color;
    static Vector2 Velocity(Component c) => c.GetComponent<Rigidbody2D>().velocity;

    // Player 1 (keys) at 0 and player 2 (keypad, or pad 0) at x2, in a deathmatch.
    (movingplayer, movingplayer) Two(int health, float x2 = 3, int id2 = 5)
    {
        // healthdeathmatch is written before the mastergame and the fighters are created, and the
        // step afterwards lets both fighters start before any input. An id2 of 0 puts player 2 on
        // gamepad 0.
        PlayerPrefs.SetInt("healthdeathmatch", health);
        master = FighterTests.Mastergame();
        var p = (FighterTests.Spawn(4, "player1", 0), FighterTests.Spawn(id2, "player2", x2));
        Frame.Step();
        return p;
    }

    Transform Throw()
    {
        // D is held across the press of H and released afterwards. The result is thrownepee's
        // first entry, so it is this throw's sword only while no earlier throw has been recorded.
        Input.SetKey(KeyCode.D, true);
        Press(KeyCode.H);
        Input.SetKey(KeyCode.D, false);
        return master.thrownepee[0].transform;
    }

    // Attack with the gun; the "gunsblazing" clip switches the gun's "fire" on, which launches a bullet.
    static bullet Fire(movingplayer p)
    {
        Press(KeyCode.F);
        Frame.Step();
        Assert.Contains("gunsblazing", p.a.triggered);
        // The test takes the last bullet found as the one just launched. The step after lets it
        // fly before the caller reads its velocity.
        var fire = p.gunGo.transform.Find("fire").gameObject;
        fire.SetActive(false);
        fire.SetActive(true);
        var shot = Object.FindObjectsOfType(typeof(bullet)).Cast<bullet>().Last();
        Frame.Step();
        return shot;
    }

    // The kick clip switches the "kick" hitbox on for each kick.
    static void Kick(movingplayer p, Collider2D other)
    {
        // Passing true also finds the hitbox while it is inactive. The off and on toggle makes it
        // enable afresh for this kick before the contact is delivered.
        var kick = p.GetComponentsInChildren<kickplyer>(true)[0].gameObject;
        kick.SetActive(false);
        kick.SetActive(true);
        Frame.Contact(Col(kick.transform), "OnTriggerEnter2D", other);
    }

    static healerScript Healer(bool armour)
    {
        // The healer is built with a disabled collider, one particle system and its own audio
        // source. J21 waits 10 s before touching it and then expects the collider switched off
        // after the pick-up.
        var go = new GameObject("healer");
        go.AddComponent<CircleCollider2D>().enabled = false;
        var h = go.AddComponent<healerScript>();
        h.armour = armour;
        h.ps = new[] { go.AddComponent<ParticleSystem>() };
        h.sfx = go.AddComponent<AudioSource>();
        return h;
    }

    [Fact]
    public void J15_AThrownSwordFliesIsCountedAndBoomerangsBackIntoTheHand()
    {
        // Setting boomerangsworddeathmatch to 1 enables the return flight checked after the wall
        // contact.
        PlayerPrefs.SetInt("boomerangsworddeathmatch", 1);
        var (p, _) = Two(20);
        // respawnsword gets a hidden reserve sword, and within 0.2 s of the throw its epee is
        // active.
        var respawn = new GameObject("respawn").AddComponent<respawnsword>();
        respawn.player = p.gameObject;
        respawn.reserveepee = new GameObject("reserve sword");
        respawn.reserveepee.SetActive(false);

        var thrown = Throw();
        Assert.False(p.epee.activeSelf);
        Assert.Equal(new Vector2(50, 0), Velocity(thrown));     // 500 on a 0.2 body
        Assert.Equal(1, master.statcounterplayer1.GetComponent<statscounter>().swordthrown);
        Frame.Run(0.2f);
        Assert.True(respawn.epee.activeSelf);                    // the unarmed fighter gets a reserve sword out

        var s = thrown.GetComponent<swordscript>();
        // Touching a wall reverses the sword's velocity. Touching player 1's part allrigds[3] then
        // destroys the thrown sword and sets epeeexist again.
        Frame.Contact(Col(s.swordte.transform), "OnTriggerEnter2D", FighterTests.Level("Wall"));
        Assert.Equal(new Vector2(-50, 0), Velocity(thrown));    // back toward where it left the hand
        Frame.Run(0.2f);
        Frame.Contact(Col(s.swordte.transform), "OnTriggerEnter2D", Col(p.allrigds[3]));
        Frame.Step();
        // Assert.False on a Unity object uses its bool conversion, which is false once the object
        // has been destroyed.
        Assert.False(thrown);
        Assert.True(p.epeeexist);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J15_WithoutBounceAThrownSwordStopsOnTheWallSettlesAsAPickupAndVanishes()
    {
        Two(20);
        var thrown = Throw();
        // Without the boomerang setting, the wall retags the sword as Ground and enables
        // swordramasse. After a ground collision with no motion it turns kinematic within 0.3 s,
        // and 41 s later it is gone.
        Frame.Contact(Col(thrown.GetComponent<swordscript>().swordte.transform), "OnTriggerEnter2D", FighterTests.Level("Wall"));
        Frame.Step();
        Assert.Equal("Ground", thrown.tag);
        Assert.True(thrown.GetComponent<swordramasse>().enabled);
        Frame.Run(0.6f);
        var body = thrown.GetComponent<Rigidbody2D>();
        Frame.Send(thrown.gameObject, "OnCollisionEnter2D", new Collision2D(FighterTests.Level("Ground")));
        body.velocity = Vector2.zero;                            // resting on the ground (support is not simulated)
        body.gravityScale = 0;
        Frame.Run(0.3f);
        Assert.True(body.isKinematic);
        Frame.Run(41f);
        Assert.False(thrown);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J16_FacingLeftAndAimingUpTheGunShootsUp()
    {
        PlayerPrefs.SetInt("player1Spritechooserweapon", 3);
        var (p1, _) = Two(20);
        Press(KeyCode.A);                                        // turns left
        Input.SetKey(KeyCode.W, true);                           // aims up
        Frame.Run(0.5f);
        var shot = Fire(p1);
        // Facing left flips animobject's x scale to -1.
        Assert.Equal(-1, p1.animobject.transform.localScale.x);
        Assert.InRange(Velocity(shot).y, 5.9f, 6f);              // 300 toward newpos, above the arm
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J16_GunShotsWoundOrComeBackOffAGuardingShield_GunBashAndBombWoundToo()
    {
        PlayerPrefs.SetInt("player1Spritechooserweapon", 3);
        PlayerPrefs.SetInt("shieldreflectdeathmatch", 1);
        var (p1, p2) = Two(20);
        Assert.False(p1.shieldg.activeSelf);
        var shot = Fire(p1);
        Assert.Equal(new Vector2(6, 0), Velocity(shot));         // 300 toward newpos
        // The hit on part 10 tints it Red, records player1 as the last toucher and counts one
        // damage for player 1. The bullet is gone a frame later.
        Frame.Contact(Col(shot), "OnTriggerEnter2D", Col(p2.allrigds[10]));
        Assert.Equal(Red, Tint(p2.allrigds[10]));
        Assert.Equal("player1", p2.lasttouchedobject);
        Assert.Equal(1, master.statcounterplayer1.GetComponent<statscounter>().damagedealt);
        Frame.Step();
        Assert.False(shot);

        // After a second, player 2 guards. The shield piece the bullet touches is disabled, and
        // with shieldreflectdeathmatch at 1 the bullet is retagged player2 and flies back at -6
        // until its tip reaches a wall.
        Frame.Run(1f);
        Input.SetKey(KeyCode.Keypad5, true);                    // player 2 guards with the shield
        shot = Fire(p1);
        var piece = p2.shieldg.GetComponentInChildren<shieldpartscript>();
        Frame.Contact(Col(piece), "OnTriggerEnter2D", Col(shot));
        Frame.Step();
        Assert.False(piece.gameObject.activeSelf);
        Assert.Equal("player2", shot.tag);
        Assert.Equal(-6f, Velocity(shot).x, 3);
        Input.SetKey(KeyCode.Keypad5, false);
        Frame.Contact(Col(shot.transform.Find("tip")), "OnTriggerEnter2D", FighterTests.Level("Wall"));
        Frame.Step();
        Assert.False(shot);

        Press(KeyCode.R);                                        // a gun fighter's Pary is the gun bash
        Frame.Contact(Col(p1.gunthrow.transform), "OnTriggerEnter2D", Col(p2.allrigds[11]));
        // The bash on part 11 brings deathcount to 2, and within 0.6 s the gunthrow object is
        // inactive again.
        Assert.Equal(2, p2.deathcount);
        Frame.Run(0.6f);
        Assert.False(p1.gunthrow.activeSelf);

        // The object named bomb, with bf's fields filled and t set to 2, touches part 12. The test
        // expects it gone 0.1 s later, with deathcount at 3.
        var b = new GameObject("bomb").AddComponent<bf>();
        b.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        b.t = 2;
        b.explosion = b.explosion2 = b.shards = Scenes.Add<ParticleSystem>("explosion", b.gameObject).gameObject;
        b.swordFxcol = b.swordFxflesh = b.Shieldsfx = b.gameObject.AddComponent<AudioSource>();
        Frame.Step();
        Frame.Contact(Col(b), "OnTriggerEnter2D", Col(p2.allrigds[12]));
        Frame.Run(0.1f);
        Assert.False(b);
        Assert.Equal(3, p2.deathcount);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J16_TheGunCastEndsItsEdgeOnTheWallAhead_ABashCutShortSoundsAgainOnTheNextOne()
    {
        var gun = new GameObject("gun");
        gun.SetActive(false);                                    // a gun held by no fighter: only its cast runs
        gun.transform.position = new Vector3(1, 20, 0);
        var gs = gun.AddComponent<gunScript>();
        gs.newpos = Scenes.Obj("newpos", gun, new Vector3(1, 0, 0)).transform;
        gs.col = gun.AddComponent<EdgeCollider2D>();
        gs.col.points = new Vector2[3];
        // The wall is moved to x 6 at the gun's height, and its face lies at x 5.5. With the gun
        // at x 1, the last edge point is 5.5 - 1 = 4.5 in the gun's space.
        FighterTests.Level("Wall").transform.position = new Vector3(6, 20, 0);
        gs.LaunchCast();
        Assert.Equal(new Vector2(4.5f, 0), gs.col.points[2]);    // the wall's face at x 5.5, in the gun's own space

        PlayerPrefs.SetInt("player1Spritechooserweapon", 3);
        var (p1, p2) = Two(20);
        // swordFxflesh plays once on the first bash. A second bash 5.5 s later on another part
        // plays it again, bringing the count to 2.
        var flesh = p1.gunthrow.GetComponent<throwgunscript>().swordFxflesh;
        Press(KeyCode.R);                                        // the gun bash
        Frame.Contact(Col(p1.gunthrow.transform), "OnTriggerEnter2D", Col(p2.allrigds[11]));
        Assert.Equal(1, flesh.playCount);
        Frame.Run(5.5f);                                         // off after 0.5 s, within the sound's 1 s lock
        Press(KeyCode.R);
        Frame.Contact(Col(p1.gunthrow.transform), "OnTriggerEnter2D", Col(p2.allrigds[12]));
        Assert.Equal(2, flesh.playCount);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J15_AThrownSwordLandingWhileNoLevelIsActiveStillBecomesAPickup()
    {
        Two(20);
        // The only chosen level is inactive, so no level is active when the sword lands. The sword
        // must still be retagged Ground, with its swordscript removed.
        master.choicedlevels = new[] { new GameObject("level") };
        master.choicedlevels[0].SetActive(false);
        var thrown = Throw();
        Frame.Contact(Col(thrown.GetComponent<swordscript>().swordte.transform), "OnTriggerEnter2D", FighterTests.Level("Wall"));
        Frame.Step();
        Assert.Equal("Ground", thrown.tag);
        Assert.Null(thrown.GetComponent<swordscript>());
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J17_BlowsOnAGuardingShieldBreakPiecesUntilItBursts_TheTableServesTheChosenWeapon()
    {
        PlayerPrefs.SetInt("weaponOnTabledeathmatch", 2);
        var (p1, p2) = Two(20, 1);
        // With player 2 guarding at x 1, player 1's attack finds parad set and player 2's gravityY
        // at twice its default.
        Input.SetKey(KeyCode.Keypad5, true);
        Press(KeyCode.F);
        Assert.True(p2.shieldy.parad);
        Assert.Equal(2 * p2.gravitydefault.y, p2.gravityY);
        var pieces = p2.shieldg.GetComponentsInChildren<shieldpartscript>();
        var blade = Col(p1.epee.GetComponent<swordscript>().repee.transform);
        float vx = Velocity(p1).x;
        Frame.Contact(Col(pieces[0]), "OnTriggerEnter2D", blade);
        Assert.False(pieces[0].gameObject.activeSelf);
        Assert.True(Velocity(p1).x < vx);                        // the attacker is pushed off the shield
        // Pieces 1 to 20 are hit here, so 21 pieces are broken counting the first.
        for (int i = 1; i < 21; i++) Frame.Contact(Col(pieces[i]), "OnTriggerEnter2D", blade);
        Frame.Step();                                            // 15 pieces left: the shield bursts
        Assert.False(p2.shieldg.activeSelf);
        Input.SetKey(KeyCode.Keypad5, false);

        // The table is filled while inactive, so weapons is set before it activates. A
        // weaponOnTabledeathmatch of 2 serves a clone of the second entry, lance, as child 2,
        // after the hammer and lance children 0 and 1.
        var table = new GameObject("weapon table");
        table.SetActive(false);
        var t = table.AddComponent<shieldtable>();
        t.weapon = true;
        t.ps = table.AddComponent<ParticleSystem>();
        t.weapons = new[] { Scenes.Obj("hammer", table), Scenes.Obj("lance", table) };
        foreach (var w in t.weapons) { w.SetActive(false); w.AddComponent<Animation>(); }
        table.SetActive(true);
        var served = t.transform.GetChild(2);
        Assert.Equal("lance(Clone)", served.gameObject.name);
        Assert.True(served.gameObject.activeSelf);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J17_PickingUpADroppedShieldRestoresTheHeldShieldsPieces()
    {
        var (p1, _) = Two(20);
        var pieces = p1.shieldg.GetComponentsInChildren<shieldpartscript>();
        // Five of player 1's pieces are hidden first. Frame.Resource registers a pickup effect
        // under the steel material name that materialscript names on the fighter.
        for (int i = 0; i < 5; i++) pieces[i].gameObject.SetActive(false);
        Frame.Resource("steel", Scenes.Add<ParticleSystem>("pickup fx").gameObject);
        Scenes.Obj("material", p1.gameObject).AddComponent<materialscript>().material = "steel";
        p1.gameObject.layer = 15;
        var dropped = new GameObject("dropped shield");
        dropped.AddComponent<CircleCollider2D>().isTrigger = true;
        dropped.AddComponent<shieldramasse>().ontable = true;
        Frame.Step();
        // gametype is switched to fight after the first step and before the contact. The fighter
        // on layer 15 then destroys the table shield and gets every piece back.
        master.gametype = "fight";
        Frame.Contact(Col(dropped.transform), "OnTriggerEnter2D", p1.Boxcollider);
        Frame.Step();
        Assert.False(dropped);
        Assert.All(pieces, x => Assert.True(x.gameObject.activeSelf));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J18_KickPushesDisarmsASwingingSwordAndEndsAShieldParry()
    {
        var (p1, p2) = Two(20, 1);
        Press(KeyCode.G);
        Assert.Contains("kick", p1.a.triggered);
        float vx = Velocity(p2).x;
        // Going by the note below, vx is cut to a hundredth and then 2 is added: a vx of 0 ends at
        // 2, and a vx of 1 ends at 2.01.
        Kick(p1, p2.Boxcollider);
        Assert.Equal(vx / 100 + 2, Velocity(p2).x, 3);           // sideways speed cut, then 1000 away on mass 10

        // Keypad1 makes player 2 swing. Kicking the blade frees the sword as a parentless object
        // moving at (0, 50) and clears epeeexist on the next step.
        Press(KeyCode.Keypad1);
        Kick(p1, Col(p2.epee.GetComponent<swordscript>().repee.transform));
        var loose = Object.FindObjectsOfType(typeof(swordscript)).Cast<swordscript>().Single(x => !x.transform.parent);
        Assert.Equal(new Vector2(0, 50), Velocity(loose));       // popped straight up
        Frame.Step();
        Assert.False(p2.epeeexist);

        // A kick on the guard drops parad. It is still down after 1 s and up again after 2 s while
        // Keypad5 stays held.
        Input.SetKey(KeyCode.Keypad5, true);
        Frame.Step();
        Assert.True(p2.shieldy.parad);
        Kick(p1, Col(p2.shieldg.transform.Find("guard")));
        Assert.False(p2.shieldy.parad);
        Frame.Run(1f);
        Assert.False(p2.shieldy.parad);                          // the guard stays down 1.5 s
        Frame.Run(1f);
        Assert.True(p2.shieldy.parad);
        Input.SetKey(KeyCode.Keypad5, false);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J21_HealerHealsRegenerateRestoresFiveArmourTurnsAllBlue()
    {
        var (p1, p2) = Two(20);
        var healer = Healer(false);
        var armour = Healer(true);
        Frame.Run(10f);                                          // pick-ups open 10 s after they appear
        // After three hits on parts 0 to 2, the healer switches its collider off. A second later
        // deathcount is 0 and part 2 is white again.
        for (int i = 0; i < 3; i++) FighterTests.Hit(p1, p2.allrigds[i].gameObject);
        Frame.Contact(Col(healer), "OnTriggerEnter2D", p2.Boxcollider);
        Assert.False(Col(healer).enabled);
        Frame.Run(1f);
        Assert.Equal(0, p2.deathcount);
        Assert.Equal(Color.white, Tint(p2.allrigds[2]));

        // Seven hits while regenerate runs leave deathcount at 2, with exactly two parts tinted
        // Red.
        for (int i = 0; i < 7; i++) FighterTests.Hit(p1, p2.allrigds[i].gameObject);
        p2.StartCoroutine(p2.regenerate());                      // as a campaign kill with "killsregenerate" does
        Frame.Run(1f);
        Assert.Equal(2, p2.deathcount);
        Assert.Equal(2, p2.allrigds.Count(r => Tint(r) == Red));

        // The armour pick-up sets deathcount to 0 and tints every part Blue within 3 s.
        Frame.Contact(Col(armour), "OnTriggerEnter2D", p2.Boxcollider);
        Frame.Run(3f);
        Assert.Equal(0, p2.deathcount);
        Assert.All(p2.allrigds, r => Assert.Equal(Blue, Tint(r)));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J22_APadRumblesAtSpawnAndOnHits_DeathStopsIt()
    {
        // vibration is read by PlayerIndex as a pair of motor values. Clear drops any values left
        // by earlier tests before player 2 spawns on pad 0.
        var pad = XInputDotNetPure.GamePad.vibration;
        var one = XInputDotNetPure.PlayerIndex.One;
        pad.Clear();
        var (p1, p2) = Two(2, 3, 0);                             // player 2 on gamepad 0
        // Spawning gives (1, 1), cleared after 0.2 s, and a hit gives (0.3, 0.3). With health 2
        // the third hit kills, and the pad is at (0, 0) and stays there after the fighter is
        // destroyed.
        Assert.Equal((1f, 1f), pad[one]);
        Frame.Run(0.2f);
        Assert.Equal((0f, 0f), pad[one]);
        FighterTests.Hit(p1, p2.allrigds[0].gameObject);
        Assert.Equal((0.3f, 0.3f), pad[one]);
        FighterTests.Hit(p1, p2.allrigds[1].gameObject);
        FighterTests.Hit(p1, p2.allrigds[2].gameObject);
        Frame.Step();
        Assert.Equal((0f, 0f), pad[one]);
        Frame.Run(0.5f);
        Assert.False(p2);
        Assert.Equal((0f, 0f), pad[one]);
        Assert.Empty(Frame.errors);
    }

    // shieldscript cached its pieces in Start, which never runs when a gun hides the shield first: its
    // OnDestroy then threw at the fighter's death.
    [Fact]
    public void AGunFighterDiesWithoutErrorAndItsDroppedShieldLosesItsPieceColliders()
    {
        PlayerPrefs.SetInt("player2Spritechooserweapon", 3);
        var (p1, p2) = Two(2);
        // The true argument includes inactive pieces. After three hits at health 2 and 0.1 s, the
        // fighter is gone and no piece keeps a BoxCollider2D.
        var pieces = p2.shieldg.GetComponentsInChildren<shieldpartscript>(true);
        for (int i = 0; i < 3; i++) FighterTests.Hit(p1, p2.allrigds[i].gameObject);
        Frame.Run(0.1f);
        Assert.False(p2);
        Assert.All(pieces, x => Assert.Null(x.GetComponent<BoxCollider2D>()));
        Assert.Empty(Frame.errors);
    }
}
