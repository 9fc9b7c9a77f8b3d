using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CampaignTests : Host
{
    static gamechooser master;

    /// <summary>Scene 0 with mastergame, switched to the campaign of world m1.</summary>
    static gamechooser Master()
    {
        Frame.Start(0);
        Frame.Step();
        var go = GameObject.Find("mastergame");
        if (go == null) Frame.Build(() => go = Scenes.Master() ?? TestMaster());
        Frame.Step();
        master = go.GetComponent<gamechooser>();
        return master;
    }

    static GameObject TestMaster()
    {
        var m = Scenes.Obj("mastergame");
        var gc = m.AddComponent<gamechooser>();
        gc.gametype = gc.sousgametype = gc.deuceplayer1 = gc.deuceplayer2 = "";
        gc.player = Scenes.Fighter(false);
        gc.AI = Scenes.Fighter(true);
        gc.playerAI = gc.AI.transform.GetChild(1).gameObject;
        gc.reservePlayer = Scenes.FighterPool("reserve players", gc.player, 0, m);
        gc.reserveAi = Scenes.FighterPool("reserve ai", gc.AI, 0, m);
        gc.winnersfx = m.AddComponent<AudioSource>();
        gc.appearsfx = m.AddComponent<AudioSource>();
        gc.musicmixer = m.AddComponent<AudioSource>();
        gc.loadingeffect = Scenes.Obj("loadingeffect", m);
        gc.loadingGo = Scenes.Obj("loading", m);
        gc.loadingGo.SetActive(false);
        gc.timecounter = Scenes.Add<Text>("timecounter", m);
        gc.thrownepee = new GameObject[10];
        gc.instantiatedPlayers = new GameObject[4];
        gc.idplayers = new int[4];
        gc.rebuilding = Scenes.Obj("rebuilding", m);
        Scenes.CampaignHud(m);
        return m;
    }

    static void LoadCampaign(string world)
    {
        Frame.Scene(1, "level", () => Scenes.CampaignLevel());
        master.gametype = "campaign";
        master.chosenworld = world;
        Application.LoadLevel(1);
        Frame.Step();
    }

    static WavesController Waves => GameObject.Find("WaveMaster").GetComponent<WavesController>();

    /// <summary>A sword blow of player 1 on each hit zone of every enemy there is.</summary>
    static void StrikeEnemies()
    {
        var blade = (master.player1 ?? master.player2).GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<BoxCollider2D>();
        foreach (enemyScript e in Object.FindObjectsOfType(typeof(enemyScript)))
            foreach (var zone in e.GetComponentsInChildren<lifeEnemy>())
                Frame.Send(zone.gameObject, "OnTriggerEnter2D", blade);
        Frame.Step();
    }

    /// <summary>Kills the waves and the boss until the end portal opens, then walks player 1 into it.</summary>
    static void ClearLevel()
    {
        Assert.True(Frame.RunUntil(() => Waves.enabled, 10));
        Assert.True(Frame.RunUntil(() =>
        {
            StrikeEnemies();
            return Waves.endportal.activeSelf;
        }, 40));
        Frame.Send(Waves.endportal, "OnTriggerEnter2D", (master.player1 ?? master.player2).GetComponent<BoxCollider2D>());
    }

    [Fact]
    public void J24_LevelFlowFromWavesToTheEndOfTheWorld()
    {
        Master();
        PlayerPrefs.SetInt("health+5", 1);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => master.player1 != null, 6));
        Assert.Equal(GameObject.Find("Camapaignspawnpointplayer1").transform.position, master.player1.transform.position);
        ClearLevel();
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("finishalevel"), 5));
        Assert.Equal(150, master.player1.transform.position.x);
        Assert.Equal(20, master.player1.GetComponent<movingplayer>().deathcountmax);
        var shop = master.animCampaign.transform.Find("perk shop").gameObject;
        shop.SetActive(true);
        shop.transform.Find("skip").GetComponent<Button>().onClick.Invoke();
        Assert.True(Frame.RunUntil(() => master.player1.transform.position.x != 150, 5));
        var level2 = GameObject.Find("m1 level2");
        Assert.Equal(level2.transform.Find("spawnpointplayer1").position, master.player1.transform.position);
        Assert.Equal(25, master.player1.GetComponent<movingplayer>().deathcountmax);
        ClearLevel();
        Assert.True(Frame.RunUntil(() => PlayerPrefs.GetInt("level1done") == 1, 5));
        Assert.True(PlayerPrefs.GetFloat("m1time") > 0);
        Assert.Equal(0, PlayerPrefs.GetInt("m1death"));
        Assert.Equal(1, PlayerPrefs.GetInt("unlockcharacter1"));
        Assert.Empty(Frame.errors);
    }

    [Fact]
    public void WavesStartAgainWhenPlayerOneFellInTheLastLevel()
    {
        Master();
        PlayerPrefs.SetInt("player2Campaign", 1);
        LoadCampaign("m1");
        Assert.True(Frame.RunUntil(() => Waves.enabled, 10));
        Object.Destroy(master.player1);
        ClearLevel();
        Assert.True(Frame.RunUntil(() => master.animCampaign.triggered.Contains("finishalevel"), 5));
        master.animCampaign.transform.Find("perk shop").gameObject.SetActive(true);
        master.animCampaign.transform.Find("perk shop/skip").GetComponent<Button>().onClick.Invoke();
        Assert.True(Frame.RunUntil(() => Waves.enabled, 5));
        Assert.True(Frame.RunUntil(() => Object.FindObjectOfType(typeof(enemyScript)) != null, 5));
        Assert.Empty(Frame.errors);
    }
}
