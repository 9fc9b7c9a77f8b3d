/*
 * Builds small scenes with Frame.Build, often a mastergame, a level filled by Scenes.Hazards and
 * one fighter from FighterTests. Each prop or helper is then driven by sending Unity messages,
 * toggling objects and advancing time. Velocities, playing sounds and particles, active flags,
 * positions and rotations are checked afterwards. Timed behaviour is measured with Frame.RunUntil
 * under a time limit, comparing Time.time with the moment an earlier event was seen.
 */
using UnityEngine;
using Xunit;

/// <summary>The level's props, hazards and camera helpers, in a level built with Scenes.Hazards.</summary>
public class PropsTests : Host
{
    /// <summary>
    /// Returns the level's transform so that tests can Find its props by name. The fighter is
    /// handed out separately because it is only created inside the build callback.
    /// </summary>
    static Transform Level(out movingplayer fighter)
    {
        GameObject level = null;
        movingplayer f = null;
        Frame.Build(() =>
        {
            FighterTests.Mastergame();
            level = Scenes.Obj("level");
            Scenes.Hazards(level);
            f = FighterTests.Spawn(4, "player1", -4);
        });
        // C# does not allow an out parameter to be assigned inside a lambda, so the fighter passes
        // through the local f.
        fighter = f;
        return level.transform;
    }

    [Fact]
    public void J28_PadLaunchesAFighterMineWarnsAndExplodesLavaBurstsInCycles()
    {
        var level = Level(out var fighter);
        var mine = level.Find("mine").GetComponent<minescript>();
        var lava = level.Find("lava").GetComponent<lavapropScript>();
        // A trigger entry from the fighter's box collider on the bounce pad sets its velocity to
        // exactly (0, 40).
        Frame.Send(level.Find("bounce pad").gameObject, "OnTriggerEnter2D", fighter.Boxcollider);
        Assert.Equal(new Vector2(0, 40), fighter.GetComponent<Rigidbody2D>().velocity);

        // The mine warns by 2.1 s with its second sound and particles. A second later it has
        // switched to the third particles and sound with the second pair stopped, and a second
        // after that it is gone.
        Frame.Run(2.1f);
        Assert.True(mine.sfx[1].isPlaying && mine.pss[1].isPlaying && !mine.pss[2].isPlaying);
        Frame.Run(1f);
        Assert.True(mine.sfx[2].isPlaying && mine.pss[2].isPlaying && !mine.sfx[1].isPlaying && !mine.pss[1].isPlaying);
        Frame.Run(1f);
        Assert.Null(level.Find("mine"));

        // The first burst starts between 5 and 10.1 s. The lava collider comes on about 0.4 s
        // after the fire sound and goes off about 3.9 s after it, by which time the sound has
        // stopped. Another burst follows within 11 s.
        Assert.True(Frame.RunUntil(() => lava.fireSfx.isPlaying, 7));
        float fire = Time.time;
        Assert.InRange(fire, 5f, 10.1f);
        Assert.False(lava.col.activeSelf);
        Frame.RunUntil(() => lava.col.activeSelf, 1);
        Assert.InRange(Time.time - fire, 0.39f, 0.43f);
        Frame.RunUntil(() => !lava.col.activeSelf, 4);
        Assert.InRange(Time.time - fire, 3.89f, 3.93f);
        Assert.False(lava.fireSfx.isPlaying);
        Assert.True(Frame.RunUntil(() => lava.col.activeSelf, 11)); // the next burst
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void J29_CameraHelpersFollowAndSizeLightsRebuildStoneDriftsOrbitTurnsButtonsLoad()
    {
        PlayerPrefs.SetInt("shadows", 1); // as settingsMenu saves shadows switched off
        GameObject fond = null, rond = null, newcam = null, crate = null, rebuild = null, orbit = null;
        DynamicLight light = null; _2dxFX_StoneFX stone = null;
        Frame.Build(() =>
        {
            // The camera has orthographic size 10 and fond as its child. After one step, sizefond
            // has scaled fond to 2 on every axis.
            var cam = Scenes.Add<Camera>("Main Camera");
            cam.orthographicSize = 10;
            fond = Scenes.Obj("fond", cam.gameObject);
            fond.AddComponent<sizefond>().cam = cam;
            // rond stays hidden while newcam is inactive. Once newcam is active, newcamfollow
            // places rond at newcam's position moved +0.5 in z: (3, 4, -10) becomes (3, 4, -9.5).
            newcam = Scenes.Obj("newcam", null, new Vector3(3, 4, -10));
            newcam.SetActive(false);
            rond = Scenes.Obj("rond");
            var follow = Scenes.Add<newcamfollow>("follow");
            (follow.rond, follow.newcam) = (rond, newcam);
            stone = Scenes.Add<_2dxFX_StoneFX>("statue");
            stone.gameObject.AddComponent<changematrealtime>().mat = stone;
            crate = Scenes.Obj("crate", null, new Vector3(1, 2, 0));
            crate.AddComponent<positionrigidbody>();
            // The light starts disabled with lightManager attached. One step enables it with one
            // rebuild, and by 1.1 s it is disabled again.
            light = Scenes.Add<DynamicLight>("2DLight");
            light.enabled = false;
            light.gameObject.AddComponent<lightManager>();
            rebuild = Scenes.Obj("rebuild light");
            rebuild.SetActive(false);
            rebuild.AddComponent<rebuildLight>();
            orbit = Scenes.Obj("orbit", null, new Vector3(10, 0, 0));
            orbit.AddComponent<VPCameraRotation>();
            Scenes.Add<VPSceneSelect>("scene select");
        });
        Frame.Step();
        Assert.Equal(new Vector3(2, 2, 2), fond.transform.localScale);
        Assert.False(rond.activeSelf);
        newcam.SetActive(true);
        Frame.Step();
        Assert.Equal(new Vector3(3, 4, -9.5f), rond.transform.position);
        Assert.True(light.enabled && light.rebuildCount == 1);
        // positionrigidbody puts the crate back at (1, 2, 0) as soon as it is deactivated, undoing
        // the move to (7, 7, 0).
        crate.transform.localPosition = new Vector3(7, 7, 0);
        crate.SetActive(false);
        Assert.Equal(new Vector3(1, 2, 0), crate.transform.localPosition);

        Frame.Run(1.1f);
        Assert.False(light.enabled);
        // Activating rebuild light gives the light its second rebuild and leaves that object
        // inactive again straight away.
        rebuild.SetActive(true);
        Assert.True(!rebuild.activeSelf && light.rebuildCount == 2);
        Assert.InRange(stone.IntoStone, 0.0001f, 0.6f);
        float last = stone.IntoStone; // it rises to the first target; it falls once a later target lies below
        Assert.True(Frame.RunUntil(() => { bool back = stone.IntoStone < last; last = stone.IntoStone; return back; }, 60));
        // The orbit started at (10, 0, 0) and turns 25 degrees per second about the origin, giving
        // (10 cos a, 0, -10 sin a). For example, at 2 s a is 50 degrees and the position is about
        // (6.43, 0, -7.66).
        float turn = 25 * Time.time * Mathf.Deg2Rad;
        Assert.True(Vector3.Distance(new Vector3(10 * Mathf.Cos(turn), 0, -10 * Mathf.Sin(turn)), orbit.transform.position) < 0.01f);

        // Scene 5 is registered under the name Scene3, so the third VPSceneSelect button has a
        // scene to load, and loadedLevelName shows it.
        Frame.Scene(5, "Scene3", () => Scenes.Obj("scene 3"));
        GUI.Click(2); // the third button
        Frame.Step();
        Assert.Equal("Scene3", Application.loadedLevelName);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void WindStillBlowsWhenItsLevelIsShownAgain()
    {
        var wind = Level(out _).Find("wind").GetComponent<WindZone>();
        // The wind reaches windMain 2 within 3.1 s. Hiding and showing its parent resets it to 0,
        // after which it reaches 2 again in 3.1 s and is back at 0 a second later.
        Frame.Run(3.1f);
        Assert.Equal(2, wind.windMain);
        wind.transform.parent.gameObject.SetActive(false); // as gamechooser.changemap hides and shows levels
        wind.transform.parent.gameObject.SetActive(true);
        Assert.Equal(0, wind.windMain);
        Frame.Run(3.1f);
        Assert.Equal(2, wind.windMain);
        Frame.Run(1f);
        Assert.Equal(0, wind.windMain);
    }

    [Fact]
    public void ThunderStrikesOnItsCadenceAndItsStunWearsOff()
    {
        var thunder = Level(out var fighter).Find("thunder").GetComponent<thundersound>();
        var fx = Scenes.Obj("electrified", fighter.gameObject);
        fx.SetActive(false);
        var sparks = fx.AddComponent<ParticleSystem>();
        fx.AddComponent<resetthunder>().pp = fx;
        // A strike comes by 1.05 s, with the electric sound enabled and one play of ank. Half a
        // second later the sound is disabled again.
        Frame.Run(1.05f);
        Assert.True(thunder.elecsound.enabled && thunder.ank.playCount == 1);
        Frame.Run(0.5f);
        Assert.False(thunder.elecsound.enabled);

        var body = fighter.GetComponent<Rigidbody2D>(); // stunned: no jump, falling, spinning, frozen, sparks
        (fighter.thunder, body.gravityScale, body.constraints, fighter.a.speed) = (false, 3, RigidbodyConstraints2D.None, 0);
        sparks.Play();
        // Activating electrified lets resetthunder run. At 2.9 s the stun still holds; by 3.1 s
        // thunder, zero gravity, the rotation freeze and animator speed 1 are back, the sparks
        // have stopped and resetthunder is disabled.
        fx.SetActive(true);
        Frame.Run(2.9f);
        Assert.False(fighter.thunder);
        Frame.Run(0.2f);
        Assert.True(fighter.thunder && body.gravityScale == 0 && body.constraints == RigidbodyConstraints2D.FreezeRotation);
        Assert.True(fighter.a.speed == 1 && !sparks.isPlaying && !fx.GetComponent<resetthunder>().enabled);
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void BombParticlesMarkWallsGroundRoofAndLayer28Only()
    {
        GameObject bomb = null;
        var hits = new GameObject[4];
        Frame.Build(() =>
        {
            bomb = Scenes.Obj("bomb");
            bomb.AddComponent<ParticleSystem>();
            bomb.AddComponent<PsColPausingBomb>().prefab = Scenes.Obj("mark", bomb);
            bomb.transform.GetChild(0).gameObject.SetActive(false);
            for (int i = 0; i < 4; i++) hits[i] = Scenes.Obj("hit" + i);
        });
        (hits[0].tag, hits[2].layer, hits[3].tag, hits[3].layer) = ("Wall", 28, "Ground", 8);
        Frame.Step();
        var ps = bomb.GetComponent<ParticleSystem>();
        // Each object receives two collision events: one at (5, 1) with an upward normal, and one
        // at (6, 1) with a normal pointing to -x.
        foreach (var hit in hits)
        {
            ps.collisions.Add((hit, new ParticleCollisionEvent(new Vector3(5, 1, 0), Vector3.up)));
            ps.collisions.Add((hit, new ParticleCollisionEvent(new Vector3(6, 1, 0), new Vector3(-1, 0, 0))));
            Frame.Send(bomb, "OnParticleCollision", hit);
        }
        // Marks are parented to the object that was hit: two on the wall, two on the layer 28
        // object, and none on hit1 or on hit3.
        Assert.Equal(new[] { 2, 0, 2, 0 }, System.Array.ConvertAll(hits, h => h.transform.childCount));
        var up = hits[0].transform.GetChild(0);
        // The mark for the upward normal is active at x 5, y 1, with z between -11 and -10, and is
        // turned 90 degrees about z. The mark for the -x normal is turned 180 degrees.
        Assert.True(up.gameObject.activeSelf && up.position.x == 5 && up.position.y == 1);
        Assert.InRange(up.position.z, -11f, -10f);
        Assert.Equal(90f, up.rotation.eulerAngles.z, 3);
        Assert.Equal(180f, hits[0].transform.GetChild(1).rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void PulsePushesOtherPlayersAwayAndSparesItsOwner()
    {
        var level = Level(out var fighter);
        var body = fighter.GetComponent<Rigidbody2D>();
        // The pulse sits 3 units to the fighter's left. While it carries the tag player1, the same
        // name the fighter was spawned under, a trigger stay leaves the velocity at zero.
        var pulse = Scenes.Obj("pulse", level.gameObject, fighter.transform.position + new Vector3(-3, 0, 0));
        pulse.AddComponent<pulsespawn>().speedpulse = 1000;
        (pulse.tag, body.velocity) = ("player1", Vector2.zero);
        Frame.Send(pulse, "OnTriggerStay2D", fighter.Boxcollider);
        Assert.Equal(Vector2.zero, body.velocity);
        pulse.tag = "player2";
        Frame.Send(pulse, "OnTriggerStay2D", fighter.Boxcollider);
        // Tagged player2, it pushes the fighter along +x with no y part. On exit, the velocity is
        // cut to a hundredth of the push.
        var pushed = body.velocity;
        Assert.True(pushed.x > 0 && pushed.y == 0);     // straight away from the centre, on its left
        Frame.Send(pulse, "OnTriggerExit2D", fighter.Boxcollider);
        Assert.Equal(pushed / 100, body.velocity);
    }
}
