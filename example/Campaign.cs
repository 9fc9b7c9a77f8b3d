using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The campaign: what mastergame carries for it, the campaign level objects of scene 1, the enemies,
/// the mission select, the tutorial and the end of the campaign (scene 4).
///
/// API
///   Scenes.CampaignHud(master)   the campaign parts of mastergame (gamechooser.animCampaign, the spawn
///                                effects, the cells counter, the perk shop and perksGo, the campaign
///                                sounds, the health bars); Master() adds them.
///   Scenes.CampaignLevel()       scene 1's campaign objects: "LevelsMaster" (mlevels, m1..m6 with
///                                CampaignLevelsPerWorld inactive levels, each holding spawnpointplayer1/2),
///                                "Camapaignspawnpointplayer1/2", "WaveMaster" (WavesController, off until
///                                gamechooser.StartWaves) with its spawn points, enemies, boss and the end
///                                portal, and "Main Camera" with camerashake.
///   Scenes.Enemy(name, value, health, shooter)   an enemy prefab (enemyScript): a walking spider, or
///                                (shooter) a flying one shooting pattern 0 at a fighter its ray sees.
///   Scenes.MissionSelect()       the campaign menu, shown in campaign mode (checkmissionunlocked):
///                                missionUnlocked (pref TutorialPref: the missions, or the tutorial
///                                prompt: proceed there shows the Tutorial() built inactive beside
///                                the menu), the six mission buttons m1..m6 (mapSelectorMaster,
///                                checkMissionUnlocked with locked/done markers; left/right, Select
///                                on m1), the records
///                                (writeplyerprefs mNtime/mNdeath), missionSelection and checkcontrols.
///   Scenes.Tutorial(parent)      the tutorial: the tutorial fighter "player" (a root object, cIdentifierforplayer),
///                                "bot tuto" (Botscript), the bot's way points, the dummies, the force
///                                field, the camera stops and the end (finishCampaignLevel, tutoProceed).
///   EndCampaign()                scene 4: the end-of-game summary (timegamefinished).
/// </summary>
public static partial class Scenes
{
    public const int CampaignLevelsPerWorld = 2;
    public const int EnemyLayer = 8;
    public const string TutorialPref = "tutorial";
    /// <summary>The shop's perks (the PlayerPrefs key each sets) and their prices in cells.</summary>
    public static readonly (string name, int price)[] Perks = { ("health+5", 5), ("faststeps", 10), ("cells", 15) };

    /// <summary>The campaign parts of mastergame (all under it, so they survive the loads).</summary>
    public static void CampaignHud(GameObject master)
    {
        var gc = master.GetComponent<gamechooser>();
        var hud = Obj("campaign hud", master);
        gc.animCampaign = hud.AddComponent<Animator>();
        var fx = Obj("campaign fx", hud);
        fx.SetActive(false);
        gc.CampaignPsSpawn1 = Ps("spawn player1", fx).gameObject;
        gc.CampaignPsSpawn2 = Ps("spawn player2", fx).gameObject;
        gc.winmelo = hud.AddComponent<AudioSource>();
        gc.portalsfx = hud.AddComponent<AudioSource>();
        gc.gameoverSfx = hud.AddComponent<AudioSource>();
        gc.gameOverMusic = hud.AddComponent<AudioSource>();

        gc.countcells = Obj("cells", hud);
        gc.countcells.SetActive(false);
        gc.countcells.AddComponent<cellscounter>().txt = gc.countcells.AddComponent<Text>();

        for (int n = 1; n <= 2; n++)
        {
            var bar = Obj("healthbar campaign " + n, hud);
            var hb = bar.AddComponent<healthbarCampaign>();
            hb.playernum = n;
            hb.healthbar = Obj("bar", bar);
            hb.bar = hb.healthbar.AddComponent<Slider>();
            hb.bar.maxValue = 25;
            hb.deathmax = Add<Text>("max", hb.healthbar);
            hb.life = Add<Text>("life", hb.healthbar);
            hb.bloodScreen = Obj("bloodscreen", bar);
            hb.bloodScreen.AddComponent<Animator>();
        }

        // The shop the "finishalevel" animation opens: one perk slot and the skip button.
        var shop = Obj("perk shop", hud);
        shop.SetActive(false);
        var slot = Obj("perk", shop);
        slot.AddComponent<Animator>();
        var buy = slot.AddComponent<Button>();
        var pm = slot.AddComponent<perkmaster>();
        pm.perksGo = new GameObject[Perks.Length];
        for (int i = 0; i < Perks.Length; i++)
        {
            var perk = Obj(Perks[i].name, slot);
            perk.AddComponent<Text>().text = Perks[i].name;
            Obj("icon", perk);
            var price = Obj("price", perk);
            var tag = Obj("cost", price);
            tag.AddComponent<cost>().price = Perks[i].price;
            pm.perksGo[i] = perk;
        }
        buy.onClick.AddListener(pm.click);
        var skip = Obj("skip", shop);
        skip.AddComponent<Animator>();
        var next = skip.AddComponent<Button>();
        var sp = skip.AddComponent<skipperk>();
        sp.buttons = new[] { slot, skip };
        next.onClick.AddListener(sp.click);
        gc.perksGo = pm.perksGo;
    }

    /// <summary>Scene 1's campaign objects; returns their root.</summary>
    public static GameObject CampaignLevel()
    {
        var root = Obj("campaign");
        var lm = Add<mlevels>("LevelsMaster", root);
        var worlds = new GameObject[6][];
        for (int w = 0; w < 6; w++)
        {
            worlds[w] = new GameObject[CampaignLevelsPerWorld];
            for (int l = 0; l < CampaignLevelsPerWorld; l++)
            {
                var level = Obj("m" + (w + 1) + " level" + (l + 1), root, new Vector3(0, 40 * l, 0));
                level.SetActive(false);
                var ground = Obj("ground", level, new Vector3(0, -6, 0));
                ground.tag = "Ground";
                ground.AddComponent<BoxCollider2D>().size = new Vector2(60, 2);
                Obj("spawnpointplayer1", level, new Vector3(-6, 0, 0));
                Obj("spawnpointplayer2", level, new Vector3(6, 0, 0));
                worlds[w][l] = level;
            }
        }
        lm.m1 = worlds[0]; lm.m2 = worlds[1]; lm.m3 = worlds[2]; lm.m4 = worlds[3]; lm.m5 = worlds[4]; lm.m6 = worlds[5];
        lm.rdm = new GameObject[0];
        Obj("Camapaignspawnpointplayer1", root, new Vector3(-6, 0, 0));
        Obj("Camapaignspawnpointplayer2", root, new Vector3(6, 0, 0));

        var cam = GameObject.Find("Main Camera");
        if (cam == null)
        {
            cam = Obj("Main Camera", root, new Vector3(0, 0, -10));
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
        }
        cam.AddComponent<camerashake>();

        var wc = Add<WavesController>("WaveMaster", root);
        wc.enabled = false;
        var fx = Obj("wave fx", wc.gameObject);
        fx.SetActive(false);
        wc.ps = Ps("spawn enemy", fx).gameObject;
        wc.psboss = Ps("spawn boss", fx).gameObject;
        wc.enemies = new[] { Enemy("spider", 1, 3, false), Enemy("flyer", 2, 2, true) };
        wc.numberforeach = new[] { 1, 1 };
        wc.maxnumberofenemiesOnlevel = 3;
        wc.cooldownenemies = 0.5f;
        wc.spawnpoints = new GameObject[3];
        for (int i = 0; i < wc.spawnpoints.Length; i++)
        {
            wc.spawnpoints[i] = Obj("enemy spawn " + i, wc.gameObject, new Vector3(-12 + 12 * i, 4, 0));
            Ps("spawn ps", wc.spawnpoints[i]);
        }
        wc.boss = new[] { Enemy("boss", 3, 3, true) };
        wc.spawnpointboss = new[] { Obj("boss spawn", wc.gameObject, new Vector3(0, 8, 0)) };
        wc.disableonbossspawn = new GameObject[0];
        wc.endportal = Obj("end portal", wc.gameObject, new Vector3(0, -4, 0));
        wc.endportal.SetActive(false);
        wc.endportal.AddComponent<endlevelportal>();   // first, so its OnDisable at the scene's end still finds the two below
        wc.endportal.AddComponent<CircleCollider2D>().isTrigger = true;
        wc.endportal.AddComponent<ParticleSystem>();
        return root;
    }

    /// <summary>
    /// An enemy prefab (layer EnemyLayer): the body cubes (carres, each a lifeEnemy hit zone) that it
    /// releases on death, the stomp head (headenemy), the claws (enemyDamageZone), the sight zone that
    /// gives it its target (zoneAttack), the turn-back sensor (bordEnemyReaction) and, for a shooter,
    /// the ray origin and the bullet it copies.
    /// </summary>
    public static GameObject Enemy(string name, int value, int health, bool shooter)
    {
        return Frame.Prefab(name, e =>
        {
            e.layer = EnemyLayer;
            var body = e.AddComponent<Rigidbody2D>();
            body.gravityScale = 0;
            body.constraints = RigidbodyConstraints2D.FreezeRotation;
            e.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            e.AddComponent<enemyValue>().value = value;
            var es = e.AddComponent<enemyScript>();
            es.health = health;
            es.spider = !shooter;
            es.flyingspider = shooter;
            es.canshoot = shooter;
            es.pattern = 0;
            es.gravityActive = !shooter;
            es.gravityForce = -500;
            es.movespeed = 3000;
            es.maxVelocity = new Vector2(6, 6);
            es.changesize = 1;
            es.raylength = 12;
            es.shootcooldown = 1.5f;
            es.cancharge = shooter;
            es.chargechance = 1;
            es.waitbelier = 1;
            es.bulletspeed = 300;
            var anim = Obj("anim", e);
            anim.layer = EnemyLayer;
            es.an = anim.AddComponent<Animator>();
            es.objectToScale = anim.transform;

            var fx = Obj("fx", e);
            fx.SetActive(false);
            es.psdeath = Ps("death", fx).gameObject;
            es.severalDeathps = new GameObject[0];
            es.blood = Ps("blood", fx).gameObject;
            es.bloody = Ps("bloody", fx);
            es.psjump = Ps("jump", fx);
            es.chargeps = Ps("charge", fx);
            es.slowps = Ps("slow", fx);
            es.psshoot = Ps("shoot", fx);
            es.damagerepost = Ps("repost", fx).gameObject;
            es.deathsound = Add<AudioSource>("deathsound", fx);
            es.shootsound = e.AddComponent<AudioSource>();
            es.chargesound = e.AddComponent<AudioSource>();

            es.carres = new GameObject[4];
            for (int i = 0; i < es.carres.Length; i++)
            {
                var c = Obj("carre" + i, anim, new Vector3(i % 2 - 0.5f, i / 2 - 0.5f, 0));
                c.layer = EnemyLayer;
                c.AddComponent<SpriteRenderer>();
                var rb = c.AddComponent<Rigidbody2D>();
                rb.isKinematic = true;
                c.AddComponent<BoxCollider2D>().isTrigger = true;
                c.AddComponent<CircleCollider2D>().enabled = false;
                c.AddComponent<ramasse>().enabled = false;
                c.AddComponent<lifeEnemy>().audi = c.AddComponent<AudioSource>();
                es.carres[i] = c;
            }
            var head = Obj("head", anim, new Vector3(0, 1.2f, 0));
            head.layer = EnemyLayer;
            head.AddComponent<BoxCollider2D>().isTrigger = true;
            head.AddComponent<headenemy>();
            var claws = Obj("claws", anim);
            claws.layer = EnemyLayer;
            claws.AddComponent<BoxCollider2D>().isTrigger = true;
            var dz = claws.AddComponent<enemyDamageZone>();
            dz.swordFxflesh = claws.AddComponent<AudioSource>();
            dz.swordFxcol = claws.AddComponent<AudioSource>();
            dz.Shieldsfx = claws.AddComponent<AudioSource>();
            dz.explosion2 = Ps("explosion", fx).gameObject;
            dz.shards = Ps("shards", fx).gameObject;
            var side = Obj("side", e);
            side.layer = EnemyLayer;
            side.AddComponent<BoxCollider2D>().isTrigger = true;
            side.AddComponent<bordEnemyReaction>();
            var zone = Obj("sight", e);
            zone.layer = EnemyLayer;
            zone.AddComponent<CircleCollider2D>().radius = 10;
            zone.GetComponent<CircleCollider2D>().isTrigger = true;
            zone.AddComponent<zoneAttack>();

            es.rayorigin = Obj("rayorigin", e, new Vector3(0, 0, 0)).transform;
            if (!shooter) return;
            var shot = Obj("bullet", e);
            shot.SetActive(false);
            var sb = shot.AddComponent<Rigidbody2D>();
            sb.gravityScale = 0;
            shot.AddComponent<CircleCollider2D>().isTrigger = true;
            var b = shot.AddComponent<bullet>();
            b.bulletephemere = true;
            b.swordFxflesh = shot.AddComponent<AudioSource>();
            b.swordFxcol = shot.AddComponent<AudioSource>();
            b.explosion2 = dz.explosion2;
            b.shards = dz.shards;
            es.bulletshoot = shot;
        });
    }

    /// <summary>
    /// The campaign menu (for scene 2, which the tutorial's end loads): "campaign" holds checkmissionunlocked,
    /// which shows "campaign menu" when it wakes in campaign mode, and the tutorial (inactive) that a
    /// proceed on the tutorial prompt shows in place of the menu; returns "campaign".
    /// </summary>
    public static GameObject MissionSelect(GameObject parent = null)
    {
        var holder = Obj("campaign", parent);
        var root = Obj("campaign menu", holder);
        root.SetActive(false);
        holder.AddComponent<checkmissionunlocked>().go = root;
        if (EventSystem.current == null) Add<EventSystem>("EventSystem", holder);
        var tuto = Obj("play the tutorial", root);
        tuto.SetActive(false);
        var tutorial = Tutorial(holder);
        var fighter = tutorial.GetComponentInChildren<Botscript>().player;                 // a root object (deactivefield)
        tutorial.SetActive(false);
        fighter.SetActive(false);
        var play = tuto.AddComponent<OnCancelDo>();
        play.shutdownanimation = tuto.AddComponent<Animator>();
        play.proceedAfficheGameobject = new[] { tutorial, fighter };
        play.proceedHideGameobject = new[] { root };
        play.cancelAfficheGameobject = play.cancelHideGameobject = new GameObject[0];
        var missions = Obj("missions", root);
        missions.SetActive(false);
        var mu = root.AddComponent<missionUnlocked>();
        mu.pref = TutorialPref;
        mu.tuto = tuto;
        mu.missions = missions;
        var records = Obj("records", missions);
        var hint = root.AddComponent<checkcontrols>();
        hint.gamepad = Obj("gamepad hint", root);
        hint.keyboard = Obj("keyboard hint", root);
        var slider = Obj("mission slider", missions);
        slider.AddComponent<RectTransform>();
        var cam = Obj("mission camera", missions);
        var ms = missions.AddComponent<missionSelection>();
        ms.selectionmenu = slider;
        ms.missions = new GameObject[6];
        for (int i = 1; i <= 6; i++)
        {
            var b = Obj("m" + i, slider, new Vector3(243 * (i - 1), 0, 0));
            b.AddComponent<Button>();
            var locked = Obj("locked", b);
            var done = Obj("done", b);
            Obj("done selected", done);
            done.SetActive(false);
            var cm = b.AddComponent<checkMissionUnlocked>();
            cm.firstLevel = i == 1;
            cm.prefunlocked = "level" + (i - 1) + "done";
            cm.prefdone = "level" + i + "done";
            cm.locked = locked;
            cm.done = done;
            cm.go = root;
            if (cm.firstLevel) locked.SetActive(false);
            var map = b.AddComponent<mapSelectorMaster>();
            map.world = "m" + i;
            map.cam = cam;
            map.speed = 2;
            map.anim = b.AddComponent<Animator>();
            map.ps = Obj("selected fx", b);
            var time = Add<Text>("m" + i + " time", records).gameObject.AddComponent<writeplyerprefs>();
            time.pref = "m" + i + "time";
            time.time = true;
            Add<Text>("m" + i + " deaths", records).gameObject.AddComponent<writeplyerprefs>().pref = "m" + i + "death";
            ms.missions[i - 1] = b;
        }
        Chain(true, Array.ConvertAll(ms.missions, m => (Selectable)m.GetComponent<Button>()));
        missions.AddComponent<Select>().ObjectSelect = ms.missions[0];
        return holder;
    }

    /// <summary>The tutorial's objects; returns their root.</summary>
    public static GameObject Tutorial(GameObject parent = null)
    {
        var root = Obj("tutorial", parent);
        var player = (GameObject)UnityEngine.Object.Instantiate(Fighter(false), new Vector3(-10, 0, 0), Quaternion.identity);
        player.name = "player";
        player.AddComponent<cIdentifierforplayer>();
        var ss = Obj("ss", player);
        ss.AddComponent<BoxCollider2D>().isTrigger = true;
        player.GetComponent<movingplayer>().playerId = 4;
        player.SetActive(true);

        var bot = Obj("bot tuto", root, new Vector3(-4, 2, 0));
        var bb = bot.AddComponent<Rigidbody2D>();
        bb.gravityScale = 0;
        bot.AddComponent<CircleCollider2D>().isTrigger = true;
        var bs = bot.AddComponent<Botscript>();
        bs.player = player;
        bs.speed = 4;
        bs.targetPos = new Vector3(0, 2, 0);
        bs.profil = Obj("profil", bot);
        bs.sens = Obj("sens", bot);
        bs.sens.AddComponent<Animator>();
        var bd = bs.sens.AddComponent<botdestroy>();
        var fx = Obj("fx", bot);
        fx.SetActive(false);
        bd.ps = Ps("bot burst", fx).gameObject;
        bd.psworld = Ps("bot trail", bot);
        bd.colliderb = Obj("bot barrier", root);
        bd.colliderb.AddComponent<BoxCollider2D>();

        Func<string, Vector3, GameObject> zone = (n, p) =>
        {
            var z = Obj(n, root, p);
            z.AddComponent<BoxCollider2D>().isTrigger = true;
            return z;
        };
        zone("next way point", new Vector3(-6, 0, 0)).AddComponent<setbottutovector>().TargetPos = new Vector3(12, 2, 0);
        zone("bot cue", new Vector3(6, 2, 0)).AddComponent<declencheanimbot>().animTrigger = "explain";
        zone("show attack", new Vector3(-2, 0, 0)).AddComponent<launchAnim>().Trigger = "attack";
        var hintObj = Obj("attack hint", root);
        hintObj.SetActive(false);
        zone("attack hint zone", new Vector3(-1, 0, 0)).AddComponent<activateOnTrigger>().Object = hintObj;
        var cell = Obj("cell", root, new Vector3(3, 0, 0));
        cell.SetActive(false);
        cell.AddComponent<Rigidbody2D>();
        cell.AddComponent<BoxCollider2D>();
        cell.AddComponent<addforce>();

        var dummy = zone("dummy", new Vector3(4, 0, 0));
        dummy.AddComponent<Animator>();
        var dm = dummy.AddComponent<dummy>();
        dm.ps1 = Ps("dummy ps1", dummy);
        dm.ps2 = Ps("dummy ps2", dummy);
        dm.Col = Obj("dummy wall", dummy);
        dm.checkenable = Obj("dummy ready", dummy);
        dm.checkenable.SetActive(false);
        zone("dummy body", new Vector3(4, 0, 0)).AddComponent<dummy2>().checkenable = dm.checkenable;
        var field = zone("force field", new Vector3(8, 0, 0));
        var df = field.AddComponent<deactivefield>();
        df.ps = Ps("field ps", field);
        df.col = Obj("field wall", field);
        df.col.AddComponent<BoxCollider2D>();

        var cam = Obj("tutorial camera", root, new Vector3(0, 0, -10));
        cam.AddComponent<Camera>().orthographicSize = 10;
        var cc = cam.AddComponent<ChangeCameraVector3>();
        cc.Vn = new[] { new Vector3(0, 0, -10), new Vector3(20, 0, -10), new Vector3(40, 5, -10) };
        cc.Size = new[] { 10f, 12f, 15f };
        cc.triggers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            cc.triggers[i] = Obj("camera stop " + i, cam, new Vector3(10 + 20 * i, 0, 10));
            cc.triggers[i].AddComponent<BoxCollider2D>().isTrigger = true;
            cc.triggers[i].AddComponent<triggercam>();
            cc.triggers[i].SetActive(false);
        }

        var end = Obj("end panel", root);
        end.SetActive(false);
        end.AddComponent<Animator>();
        var tp = end.AddComponent<tutoProceed>();
        tp.LoadGo = Obj("loading", root);
        tp.LoadGo.SetActive(false);
        var exit = zone("tutorial exit", new Vector3(50, 0, 0));
        exit.AddComponent<AudioSource>();
        var fin = exit.AddComponent<finishCampaignLevel>();
        fin.LevelPref = TutorialPref;
        fin.endLevel = end;
        fin.psEnd = Ps("exit burst", exit).gameObject;   // the exit's own: botdestroy takes the bot's fx away before
        fin.psEnd.SetActive(false);
        return root;
    }

    /// <summary>Scene 4: the summary of the whole campaign.</summary>
    static void EndCampaign()
    {
        var summary = Obj("game finished");
        summary.AddComponent<timegamefinished>().txt = summary.AddComponent<Text>();
    }
}
