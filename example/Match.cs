using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

/// <summary>
/// The versus match: the persistent "mastergame" (gamechooser with its HUD, result screens and fighter
/// pools) and scene 1's arenas.
///
/// API
///   Scenes.Master()        mastergame, built by scene 0 (MainMenu adds qualitysettingsmenu and musics).
///                          Children: the pools "reservePlayer"/"reserveAi" (empty, gamechooser fills them),
///                          "hud" (hidden until a level: "panelN" holding "healthbarplayerN" and "counterN",
///                          the player images, "timer", "round", the domination bars "dominbarN" and
///                          "dominownerN"), the banners "playerNwon" (Getwinnb "wins"), "deuce", the
///                          scoreboard "scores" (tableaudesscores: "scoringN" with statscounter, crown,
///                          "wonN", "rounds" synced from the HUD counter and compared, getTimeFought "time",
///                          the five award badges, "r" with rematch), "domination end" (the winner banners,
///                          each with the results pie cercledomin, and the points), the close-up camera
///                          "ring system"/"rond" and "newcam", the sounds and the flag prefab, and
///                          the campaign parts (CampaignHud).
///   Scenes.Level()         scene 1 (campaign: CampaignLevel()). "Main Camera", "2DLight" and the worlds
///                          "world deathmatch level", "world captureflag level", "world Domination level"
///                          (mlevels: m1..m6 each list their own MapsPerWorld maps "<mode> <world> map N",
///                          rdm all of them; inactive), each map holding spawnpointplayer1..4 (x -10, 10,
///                          -4, 4), and by mode: the flag spawn "spawnflag", the goals "goal player1/2"
///                          (onflagenter, tag "winflag"), "bumper" (bumpFlag) and "void" (ontriggerdestroy);
///                          the "domination point" (dominationScript, changeColorDomin, domindestroy,
///                          trigger radius 3).
/// </summary>
public static partial class Scenes
{
    public const int MapsPerWorld = 2;

    /// <summary>The persistent mastergame with everything gamechooser uses in a versus match.</summary>
    public static GameObject Master()
    {
        var m = Obj("mastergame");
        var gc = m.AddComponent<gamechooser>();
        gc.gametype = gc.sousgametype = gc.deuceplayer1 = gc.deuceplayer2 = "";
        gc.chosenworld = "m1";
        gc.player = Fighter(false);
        gc.AI = Fighter(true);
        gc.playerAI = gc.AI.transform.GetChild(1).gameObject;
        gc.reservePlayer = FighterPool("reservePlayer", gc.player, 0, m);
        gc.reserveAi = FighterPool("reserveAi", gc.AI, 0, m);
        gc.instantiatedPlayers = new GameObject[4];
        gc.idplayers = new int[4];
        gc.thrownepee = new GameObject[30];
        gc.dynamicRigidbodies = new GameObject[1];
        gc.flag = Frame.Prefab("flag", f =>
        {
            f.tag = "flag";
            f.AddComponent<Rigidbody2D>();
            f.AddComponent<BoxCollider2D>();
            f.AddComponent<FlagCtrl>();
        });

        // Sounds: the music group is muted while results show.
        var group = new AudioMixerGroup { audioMixer = new AudioMixer() };
        var sfx = Obj("sounds", m);
        gc.winnersfx = sfx.AddComponent<AudioSource>();
        gc.winnersfx.outputAudioMixerGroup = group;
        gc.musicmixer = sfx.AddComponent<AudioSource>();
        gc.musicmixer.outputAudioMixerGroup = group;
        gc.appearsfx = sfx.AddComponent<AudioSource>();
        gc.spawnsfx = sfx.AddComponent<AudioSource>();
        gc.particlep1 = Add<ParticleSystem>("particlep1", m);
        gc.particlep2 = Add<ParticleSystem>("particlep2", m);
        gc.particlep3 = Add<ParticleSystem>("particlep3", m);
        gc.particlep4 = Add<ParticleSystem>("particlep4", m);

        gc.loadingeffect = Obj("loadingeffect", m);
        gc.loadingeffect.SetActive(false);
        gc.loadingGo = Obj("loading", m);
        gc.loadingGo.SetActive(false);
        gc.rebuilding = Obj("rebuilding", m);
        gc.rebuilding.SetActive(false);
        gc.timecounter = Add<Text>("timecounter", m);
        gc.rounda = Add<Animator>("round intro", m).gameObject;
        gc.dom = Add<Animator>("domination intro", m).gameObject;
        gc.swapmapanim = Add<Animator>("swap map", m);
        gc.occultwin = Add<Image>("occultwin", m).gameObject;
        var ring = Obj("ring system", m);
        gc.rond = Add<Animator>("rond", ring).gameObject;
        gc.rond.SetActive(false);
        gc.newcam = Obj("newcam", m);
        gc.newcamchild = Add<Camera>("newcamchild", gc.newcam).gameObject;
        gc.newcamchild.SetActive(false);
        gc.deuceobject = Add<Animation>("deuce", m).gameObject;
        gc.deuceobject.SetActive(false);

        // The HUD: one panel per player with its health bar and its counter of kills, deaths and rounds.
        var hud = Obj("hud", m);
        hud.SetActive(false);
        var hb = new GameObject[4];
        var counters = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            var panel = Obj("panel" + (n + 1), hud);
            var bar = Add<healthbar>("healthbarplayer" + (n + 1), panel);
            bar.frectangle = Obj("frectangle", bar.gameObject);
            bar.bltriangle = Obj("bltriangle", bar.gameObject);
            bar.filrect = Add<Slider>("filrect", Obj("fill", bar.gameObject)).gameObject;
            hb[n] = bar.gameObject;
            var c = Add<counter>("counter" + (n + 1), panel);
            c.killText = Add<Text>("kills", c.gameObject);
            c.deathText = Add<Text>("deaths", c.gameObject);
            c.wonText = Add<Text>("rounds", c.gameObject);
            c.killText.text = c.deathText.text = c.wonText.text = "0";
            c.position = Obj("icon position", c.gameObject);
            c.posround = Obj("round position", c.gameObject);
            var icons = Obj("icons", c.gameObject);
            icons.SetActive(false);
            c.sword = Obj("kill icon", icons);
            c.tetedemort = Obj("death icon", icons);
            c.winround = Obj("round icon", icons);
            c.windom = Obj("domination icon", icons);
            c.winflag = Obj("flag icon", icons);
            c.ray = new GameObject[7];   // the row of seven kill and death icons
            counters[n] = c.gameObject;
        }
        gc.healthbarplayer1 = hb[0]; gc.healthbarplayer2 = hb[1]; gc.healthbarplayer3 = hb[2]; gc.healthbarplayer4 = hb[3];
        gc.counter1 = counters[0]; gc.counter2 = counters[1]; gc.counter3 = counters[2]; gc.counter4 = counters[3];
        gc.player1image = Obj("player1image", hud);
        gc.player2image = Obj("player2image", hud);
        gc.player3image = Obj("player3image", hud);
        gc.player4image = Obj("player4image", hud);
        gc.player1imagefull = Obj("player1imagefull", hud);
        gc.player2imagefull = Obj("player2imagefull", hud);
        gc.timer = Add<Text>("timer", hud);
        gc.roundtxt = Add<Text>("round", hud);
        gc.slidersdomin = new GameObject[4];
        gc.slidersdominPlayerWin = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            var s = Add<Slider>("dominbar" + (n + 1), hud);
            s.gameObject.SetActive(false);
            s.gameObject.AddComponent<slidersdomin>().pn = n + 1;
            gc.slidersdomin[n] = s.gameObject;
            gc.slidersdominPlayerWin[n] = Obj("dominowner" + (n + 1), hud);
        }

        // The round winner banners and the deuce.
        var won = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            won[n] = Add<Animation>("player" + (n + 1) + "won", m).gameObject;
            var wins = Add<Text>("wins", won[n]).gameObject.AddComponent<Getwinnb>();
            wins.Player = n + 1;
            wins.couronne = Obj("crown", won[n]);
            won[n].SetActive(false);
        }
        gc.player1won = won[0]; gc.player2won = won[1]; gc.player3won = won[2]; gc.player4won = won[3];

        // The scoreboard at the end of the match.
        var board = Add<Animation>("scores", m).gameObject;
        gc.tableaudesscores = board;
        var scoring = new Transform[4];
        var stats = new GameObject[4];
        var crowns = new GameObject[4];
        var wonN = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            var col = Obj("scoring" + (n + 1), board);
            scoring[n] = col.transform;
            var st = Add<statscounter>("stats", col);
            Func<string, Text> line = name => Add<Text>("value", Obj(name, st.gameObject));
            st.txtnd = line("deaths"); st.txtnk = line("kills"); st.txtst = line("swords thrown");
            st.txtdd = line("damage dealt"); st.txthr = line("health restored"); st.txtrw = line("rounds won");
            stats[n] = st.gameObject;
            crowns[n] = Obj("crown", col);
            crowns[n].SetActive(false);
            wonN[n] = Add<Animation>("won" + (n + 1), col).gameObject;
            wonN[n].SetActive(false);
            var rounds = Add<Text>("rounds", col).gameObject;
            rounds.AddComponent<syncRealtimeWins>().associatedText = counters[n].GetComponent<counter>().wonText;
            var cmp = rounds.AddComponent<comparewins>();
            cmp.otherText = Array.ConvertAll(Array.FindAll(counters, c => c != counters[n]), c => c.GetComponent<counter>().wonText);
            cmp.couronne = Obj("best", col);
            cmp.couronne.SetActive(false);
        }
        gc.scoringplayer1 = scoring[0]; gc.scoringplayer2 = scoring[1]; gc.scoringplayer3 = scoring[2]; gc.scoringplayer4 = scoring[3];
        gc.statcounterplayer1 = stats[0]; gc.statcounterplayer2 = stats[1]; gc.statcounterplayer3 = stats[2]; gc.statcounterplayer4 = stats[3];
        gc.couronne1 = crowns[0]; gc.couronne2 = crowns[1]; gc.couronne3 = crowns[2]; gc.couronne4 = crowns[3];
        gc.won1 = wonN[0]; gc.won2 = wonN[1]; gc.won3 = wonN[2]; gc.won4 = wonN[3];
        Add<Text>("time", board).gameObject.AddComponent<getTimeFought>();
        Func<string, Transform> badge = name => { var b = Obj(name, board); b.SetActive(false); return b.transform; };
        gc.rdorenb = badge("fewest deaths"); gc.rdorenk = badge("most kills"); gc.rdorest = badge("most swords thrown");
        gc.rdoredd = badge("most damage"); gc.rdoreas = badge("most healing");
        gc.r = Obj("r", board);
        var back = gc.r.AddComponent<rematch>();
        back.GC = m;
        back.loadingGo = gc.loadingGo;
        gc.r.SetActive(false);
        board.SetActive(false);

        // The end of a domination match: the winners (each showing the pie of the shares) and the points.
        var end = Add<Animator>("domination end", m);
        gc.dominend = end;
        var circles = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            circles[n] = Add<Image>("share" + (n + 1), end.gameObject).gameObject;
            circles[n].GetComponent<Image>().fillAmount = 0;
        }
        var blip = end.gameObject.AddComponent<AudioSource>();
        gc.playerwinner = new GameObject[4];
        gc.playerpoints = new GameObject[4];
        for (int n = 0; n < 4; n++)
        {
            gc.playerwinner[n] = Obj("winner" + (n + 1), end.gameObject);
            var pie = gc.playerwinner[n].AddComponent<cercledomin>();
            pie.circles = circles;
            pie.blip = blip;
            gc.playerwinner[n].SetActive(false);
            gc.playerpoints[n] = Add<Text>("points" + (n + 1), end.gameObject).gameObject;
        }
        CampaignHud(m);
        return m;
    }

    /// <summary>Scene 1: the arenas of the three versus worlds (or the campaign's levels).</summary>
    static void Level()
    {
        var master = GameObject.Find("mastergame");
        if (master != null && master.GetComponent<gamechooser>().gametype == "campaign") { CampaignLevel(); return; }
        var cam = Obj("Main Camera", null, new Vector3(0, 0, -10));
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 20;
        Obj("2DLight");
        World("world deathmatch level", "deathmatch", Hazards);
        World("world captureflag level", "ctf", map =>
        {
            Obj("spawnflag", map, new Vector3(0, 5, 0));
            for (int n = 1; n <= 2; n++)
            {
                var goal = Obj("goal player" + n, map, new Vector3(n == 1 ? -14 : 14, 0, 0));
                goal.tag = "winflag";
                goal.AddComponent<BoxCollider2D>().isTrigger = true;
                var g = goal.AddComponent<onflagenter>();
                g.p1 = n == 1;
                g.tg = n == 1 ? "player2" : "player1";
                g.flug = Obj("flag shown", goal);
            }
            Add<BoxCollider2D>("bumper", map, new Vector3(0, -3, 0)).gameObject.AddComponent<bumpFlag>();
            var fall = Add<BoxCollider2D>("void", map, new Vector3(0, -40, 0));
            fall.isTrigger = true;
            fall.size = new Vector2(200, 10);
            fall.gameObject.AddComponent<ontriggerdestroy>().flagbool = true;
        });
        World("world Domination level", "domination", map =>
        {
            var point = Obj("domination point", map);
            point.AddComponent<CircleCollider2D>().isTrigger = true;
            point.GetComponent<CircleCollider2D>().radius = 3;
            var color = point.AddComponent<changeColorDomin>();
            color.enabled = false;
            color.playerTaking = new[] { Add<ParticleSystem>("taking", point).gameObject };
            color.pss = new[] { Add<ParticleSystem>("orb", point).gameObject };
            color.gotcha = Add<ParticleSystem>("gotcha", point);
            var d = point.AddComponent<dominationScript>();
            d.players = new GameObject[4];
            d.psFight = Add<ParticleSystem>("fight", point);
            d.pslvGain = Add<ParticleSystem>("gain", point);
            d.exp = Add<ParticleSystem>("explosion", point);
            var dust = Add<ParticleSystem>("dust", point).gameObject;
            dust.SetActive(false);
            point.AddComponent<domindestroy>().ps = dust;
        });
    }

    /// <summary>A world: each world choice its own maps (inactive, with the four spawn points); the random one all of them.</summary>
    static void World(string name, string mode, Action<GameObject> extras)
    {
        var world = Add<mlevels>(name);
        Func<string, GameObject[]> set = w =>
        {
            var maps = new GameObject[MapsPerWorld];
            for (int i = 0; i < maps.Length; i++)
            {
                maps[i] = Obj(mode + " " + w + " map " + (i + 1), world.gameObject);
                float[] x = { -10, 10, -4, 4 };
                for (int n = 0; n < 4; n++) Obj("spawnpointplayer" + (n + 1), maps[i], new Vector3(x[n], 0, 0));
                extras?.Invoke(maps[i]);
                maps[i].SetActive(false);
            }
            return maps;
        };
        world.m1 = set("m1"); world.m2 = set("m2"); world.m3 = set("m3");
        world.m4 = set("m4"); world.m5 = set("m5"); world.m6 = set("m6");
        world.rdm = world.m1.Concat(world.m2).Concat(world.m3).Concat(world.m4).Concat(world.m5).Concat(world.m6).ToArray();
    }
}
