using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

public class MatchTests : Host
{
    static void Kill(GameObject killer, GameObject victim)
    {
        var blade = killer.GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>();
        foreach (var part in victim.GetComponent<movingplayer>().allrigds.Take(3))
            Frame.Contact(blade, "OnTriggerEnter2D", part.GetComponent<Collider2D>());
        Frame.RunUntil(() => !victim, 1f);
    }

    static void Log(gamechooser gc, string what) =>
        Console.WriteLine($"{what} t={Time.time:F1} p1={(bool)gc.player1}/{(gc.player1 ? gc.player1.activeSelf : false)} p2={(bool)gc.player2}/{(gc.player2 ? gc.player2.activeSelf : false)} deaths {gc.player1deathcount}/{gc.player2deathcount} kills {gc.killcountplayer1}/{gc.killcountplayer2} won {gc.roundwonplayer1}/{gc.roundwonplayer2} round {gc.roundcount} map {gc.i} lvl {Application.loadedLevel} tf {gc.timeFought} ct {gc.countTime} errors {Frame.errors.Count}");

    [Fact]
    public void ExploreDeuce()
    {
        Scenes.VersusPrefs("deathmatch");
        PlayerPrefs.SetInt("healthdeathmatch", 5);
        var gc = Scenes.StartVersus("deathmatch");
        Func<bool> both = () => gc.player2 && gc.player2.activeSelf && gc.player1 && gc.player1.activeSelf;
        Frame.Run(3f);
        for (int k = 0; k < 2; k++)
        {
            Frame.RunUntil(both, 5f); Kill6(gc.player2, gc.player1); Frame.Run(0.1f);
            Frame.RunUntil(both, 5f); Kill6(gc.player1, gc.player2); Frame.Run(0.1f);
            Log(gc, "kills");
        }
        Frame.RunUntil(both, 5f);
        Log(gc, "last lives " + gc.deuceplayer1 + gc.deuceplayer2);
        Kill6(gc.player1, gc.player2); Kill6(gc.player2, gc.player1);
        Frame.Run(1f);
        Log(gc, "both dead " + gc.equality + gc.deuceobject.activeSelf);
        Frame.RunUntil(both, 5f);
        Log(gc, "sudden death " + gc.equality + gc.deuceobject.activeSelf);
        var blade = gc.player1.GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>();
        foreach (var part in gc.player2.GetComponent<movingplayer>().allrigds.Take(4))
            Frame.Contact(blade, "OnTriggerEnter2D", part.GetComponent<Collider2D>());
        for (int f = 0; f < 20; f++) { gc.player2.transform.position = gc.player1.transform.position + new Vector3(3, 0, 0); Frame.Step(); }
        Log(gc, $"close timescale {Time.timeScale} cam {gc.newcamchild.activeSelf} rond {gc.rond.activeSelf} damage {gc.damage}");
        Kill6(gc.player1, gc.player2);
        Frame.Run(2f);
        Log(gc, "sudden death won");
        Input.SetKey(KeyCode.Return, true); Frame.Step(); Input.SetKey(KeyCode.Return, false);
        Frame.Run(4f);
        Log(gc, "after proceed");
        foreach (var e in Frame.errors.Take(5)) Console.WriteLine(e);
    }

    [Fact]
    public void ExploreMashup()
    {
        Scenes.VersusPrefs("mashup");
        var gc = Scenes.StartVersus("mashup");
        Frame.Run(3f);
        Log(gc, "mashup " + gc.sousgametype + " lives " + gc.deathcount + " target " + gc.DominationTarget);
        foreach (var e in Frame.errors.Take(3)) Console.WriteLine(e);
    }

    [Fact]
    public void ExploreFlag()
    {
        Scenes.VersusPrefs("capturetheflag");
        var gc = Scenes.StartVersus("capturetheflag");
        Frame.Run(3f);
        var flag = GameObject.Find("flag(Clone)");
        Log(gc, "ctf flag " + (flag ? flag.transform.position.ToString() : "none") + " rounds " + gc.deathcount);
        var p1 = gc.player1.GetComponent<movingplayer>();
        Frame.Send(flag, "OnCollisionEnter2D", new Collision2D(p1.Boxcollider, flag.GetComponent<Collider2D>()));
        Frame.Step();
        Log(gc, "carry " + p1.caryflag + " flagobj " + (bool)flag + p1.flag.activeSelf);
        Kill6(gc.player2.gameObject, gc.player1);
        Frame.Run(0.2f);
        var dropped = p1 ? null : GameObject.FindGameObjectsWithTag("flag");
        Log(gc, "dropped " + dropped?.Length);
        var fcc = dropped[0];
        var v = fcc.GetComponent<Rigidbody2D>().velocity;
        Frame.Send(GameObject.Find("bumper"), "OnTriggerEnter2D", fcc.GetComponent<Collider2D>());
        Console.WriteLine("bump " + v + " -> " + fcc.GetComponent<Rigidbody2D>().velocity);
        Frame.Send(GameObject.Find("void"), "OnTriggerEnter2D", fcc.GetComponent<Collider2D>());
        Frame.Step();
        Console.WriteLine("flags " + GameObject.FindGameObjectsWithTag("flag").Length + " " + (bool)fcc);
        Frame.RunUntil(() => gc.player1 && gc.player1.activeSelf, 3f); Frame.Step();
        p1 = gc.player1.GetComponent<movingplayer>();
        flag = GameObject.Find("flag(Clone)");
        Frame.Send(flag, "OnCollisionEnter2D", new Collision2D(p1.Boxcollider, flag.GetComponent<Collider2D>()));
        Frame.Step();
        Frame.Send(GameObject.Find("goal player1"), "OnTriggerEnter2D", p1.Boxcollider);
        Frame.Run(2f);
        Log(gc, "scored");
        Input.SetKey(KeyCode.Return, true); Frame.Step(); Input.SetKey(KeyCode.Return, false);
        Frame.Run(4f);
        Log(gc, "next round flag " + (bool)GameObject.Find("flag(Clone)"));
        foreach (var e in Frame.errors.Take(3)) Console.WriteLine(e);
    }

    [Fact]
    public void ExploreDomination()
    {
        Scenes.VersusPrefs("domination");
        PlayerPrefs.SetInt("timeperround", 5);
        var gc = Scenes.StartVersus("domination");
        Frame.Run(3f);
        var point = GameObject.Find("domination point");
        var dom = point.GetComponent<dominationScript>();
        Log(gc, $"dom target {gc.DominationTarget} time {gc.swapmapdominationTime} null {gc.DominationPointNull} timer {gc.timer.text} bars {gc.slidersdomin[0].activeSelf}");
        var p1 = gc.player1.GetComponent<movingplayer>();
        Frame.Send(point, "OnTriggerEnter2D", p1.Boxcollider);
        for (int f = 0; f < 150; f++) { Frame.Send(point, "OnTriggerStay2D", p1.Boxcollider); Frame.Step(); }
        Log(gc, $"owned {dom.playerowned} pts {gc.DominationPointplayer1} null {gc.DominationPointNull} owner {gc.dominationOwner} win0 {gc.slidersdominPlayerWin[0].activeSelf} bar {gc.slidersdomin[0].GetComponent<UnityEngine.UI.Slider>().value} timer {gc.timer.text}");
        Frame.Run(3f);
        Log(gc, $"swap? {gc.i} pts {gc.DominationPointplayer1} cur {gc.currentTime} anim {string.Join(",", gc.swapmapanim.triggered)}");
        Frame.RunUntil(() => gc.player1 && gc.player1.activeSelf, 5f); Frame.Step();
        point = GameObject.Find("domination point"); dom = point.GetComponent<dominationScript>();
        p1 = gc.player1.GetComponent<movingplayer>();
        Frame.Send(point, "OnTriggerEnter2D", p1.Boxcollider);
        for (int f = 0; f < 250 && gc.DominationPointplayer1 < 10; f++) { Frame.Send(point, "OnTriggerStay2D", p1.Boxcollider); Frame.Step(); }
        Frame.Run(1f);
        Log(gc, $"end pts {gc.DominationPointplayer1}/{gc.DominationPointplayer2} winner {gc.playerwinner[0].activeSelf} txt {gc.playerpoints[0].GetComponent<UnityEngine.UI.Text>().text} end {string.Join(",", gc.dominend.triggered)}");
        Frame.Run(2f);
        Console.WriteLine("pie " + string.Join(",", gc.dominend.GetComponentsInChildren<UnityEngine.UI.Image>(true).Select(i => i.fillAmount)));
        foreach (var e in Frame.errors.Take(3)) Console.WriteLine(e);
    }

    static void WinRound(gamechooser gc)
    {
        Frame.RunUntil(() => gc.player1 && gc.player1.activeSelf && gc.player2 && gc.player2.activeSelf, 5f);
        Frame.Step();
        var p1 = gc.player1.GetComponent<movingplayer>();
        if (gc.sousgametype == "deathmatch")
            for (int k = 0; k < 3; k++)
            {
                Frame.RunUntil(() => gc.player2 && gc.player2.activeSelf, 5f); Frame.Step();
                Kill(gc.player1, gc.player2);
            }
        if (gc.sousgametype == "capturetheflag")
        {
            var flag = GameObject.Find("flag(Clone)");
            Frame.Send(flag, "OnCollisionEnter2D", new Collision2D(p1.Boxcollider, flag.GetComponent<Collider2D>()));
            Frame.Step();
            Frame.Send(GameObject.Find("goal player1"), "OnTriggerEnter2D", p1.Boxcollider);
        }
        if (gc.sousgametype == "domination")
        {
            var point = GameObject.Find("domination point");
            Frame.Send(point, "OnTriggerEnter2D", p1.Boxcollider);
            for (int f = 0; f < 500 && gc.DominationPointplayer1 < gc.DominationTarget; f++) { Frame.Send(point, "OnTriggerStay2D", p1.Boxcollider); Frame.Step(); }
        }
        Frame.Run(2f);
    }

    [Fact]
    public void ExploreMashupRounds()
    {
        Scenes.VersusPrefs("mashup");
        PlayerPrefs.SetInt("numberofroundsmashup", 6);
        Random.InitState(3);
        var gc = Scenes.StartVersus("mashup");
        Frame.Run(3f);
        for (int r = 0; r < 6; r++)
        {
            string sub = gc.sousgametype;
            WinRound(gc);
            Log(gc, "round " + sub + " dompts " + gc.DominationPointplayer1 + " null " + gc.DominationPointNull);
            Input.SetKey(KeyCode.Return, true); Frame.Step(); Input.SetKey(KeyCode.Return, false);
            Frame.Run(4f);
        }
        Log(gc, "end board " + gc.tableaudesscores.activeSelf);
        foreach (var e in Frame.errors.Take(3)) Console.WriteLine(e);
    }

    [Fact]
    public void ExploreRematch()
    {
        var cfg = System.IO.Path.Combine(dataPath, "input.tsv");
        System.IO.File.WriteAllText(cfg, System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "input.tsv")) + "0\tPlayer0\t14\trematch\t18\tPositive\tY\n");
        Environment.SetEnvironmentVariable("INPUT_CONFIG", cfg);
        try
        {
            Scenes.VersusPrefs("domination");
            Scenes.VersusPrefs("deathmatch");
            var gc = Scenes.StartVersus("domination");
            Frame.Run(3f);
            gc.sousgametype = "domination";
            WinRound(gc);
            Frame.Run(4f);
            Log(gc, "dom over " + gc.DominationPointplayer1);
            Press(KeyCode.Y);
            Frame.Run(0.5f);
            Log(gc, "rematch");
            gc.gametype = "deathmatch"; gc.sousgametype = "";
            Application.LoadLevel(1);
            Frame.Run(3f);
            int tf = gc.timeFought; Frame.Run(1f);
            Log(gc, "second match clock +" + (gc.timeFought - tf));
            gc.sousgametype = "deathmatch";
            WinRound(gc);
            Frame.Run(1f);
            Log(gc, "dm round won text " + gc.counter1.GetComponent<counter>().wonText.text);
            Press(KeyCode.Return);
            Frame.Run(5f);
            Log(gc, "after proceed board " + gc.tableaudesscores.activeSelf);
            foreach (var e in Frame.errors.Take(3)) Console.WriteLine(e);
        }
        finally { Environment.SetEnvironmentVariable("INPUT_CONFIG", null); }
    }

    static void Kill6(GameObject killer, GameObject victim)
    {
        var blade = killer.GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>();
        foreach (var part in victim.GetComponent<movingplayer>().allrigds.Take(6))
            Frame.Contact(blade, "OnTriggerEnter2D", part.GetComponent<Collider2D>());
    }

    [Fact]
    public void Explore()
    {
        Scenes.VersusPrefs("deathmatch");
        var gc = Scenes.StartVersus("deathmatch");
        Frame.Run(3f);
        Log(gc, "start");
        for (int round = 0; round < 2; round++)
        {
            for (int k = 0; k < 3; k++)
            {
                Frame.RunUntil(() => gc.player2 && gc.player2.activeSelf, 5f);
                Kill(gc.player1, gc.player2);
                Log(gc, "kill");
            }
            Frame.Run(2f);
            Log(gc, "round end");
            Input.SetKey(KeyCode.Return, true); Frame.Step(); Input.SetKey(KeyCode.Return, false);
            Frame.Run(4f);
            Log(gc, "after proceed");
        }
        Frame.Run(5f);
        Log(gc, "end");
        Console.WriteLine($"board {gc.tableaudesscores.activeSelf} crown1 {gc.couronne1.activeSelf} nk {gc.statcounterplayer1.GetComponent<statscounter>().numberofkills} nd2 {gc.statcounterplayer2.GetComponent<statscounter>().numberofdeaths} rounds txt {gc.counter1.GetComponent<counter>().wonText.text} time {GameObject.Find("time")?.GetComponent<UnityEngine.UI.Text>().text} badge {gc.rdorenk.gameObject.activeSelf} {gc.rdorenk.localPosition.x}");
        Input.SetKey(KeyCode.Escape, true); Frame.Step(); Input.SetKey(KeyCode.Escape, false);
        Frame.Run(1f);
        Log(gc, "cancel");
        foreach (var e in Frame.errors.Take(5)) Console.WriteLine(e);
        Assert.Empty(Frame.errors);
    }
}
