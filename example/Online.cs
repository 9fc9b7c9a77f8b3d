using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Scene 3, the online level NetworkManager loads: the six worlds it finds by name (each lists its
    /// maps, hidden until picked), the four spawn points, and the "player" avatar it instantiates.
    /// </summary>
    static void Online()
    {
        for (int w = 1; w <= 6; w++)
        {
            var world = Add<multiLevels>("multiplayerlevelsm" + w);
            world.lvls = new[] { Obj("map 1", world.gameObject), Obj("map 2", world.gameObject) };
            foreach (var map in world.lvls) map.SetActive(false);
        }
        for (int i = 0; i < 4; i++) Obj("spawnpointplayer" + (i + 1), null, new Vector3(-6 + 4 * i, 0, 0));
        Frame.Resource("player", Frame.Prefab("player", go => go.AddComponent<idPlayer>()));
    }

    /// <summary>
    /// Starts the match in a full room, as the lobby does: one client per player (the first is the
    /// master client), each a NetworkManager with its HUD and a PhotonView of the shared id 1, kept
    /// across the load of scene 3 it makes. Photon calls the lobby back inside a frame, so each client
    /// is switched on in the next frame.
    /// </summary>
    public static NetworkManager[] JoinOnline(params PhotonPlayer[] players)
    {
        PhotonNetwork.playerList = players;
        var clients = new NetworkManager[players.Length];
        for (int p = 0; p < players.Length; p++)
        {
            Frame.Build(() => clients[p] = OnlineClient(players[p]));
            clients[p].StartCoroutine(Join(clients[p]));
        }
        return clients;
    }

    static IEnumerator Join(NetworkManager client)
    {
        yield return null;
        client.enabled = true;
    }

    /// <summary>A client's NetworkManager (off until the room starts) and the HUD it writes.</summary>
    static NetworkManager OnlineClient(PhotonPlayer player)
    {
        var root = Obj("networkmanager");
        root.AddComponent<DontDestroyOnLoad>();
        var view = root.AddComponent<PhotonView>();
        view.viewID = 1;
        view.owner = player;
        var nm = root.AddComponent<NetworkManager>();
        nm.enabled = false;
        var hud = Obj("hud", root);
        nm.a = hud.AddComponent<Animator>();
        nm.roundnum = Add<Text>("roundnum", hud);
        nm.nameRound = Add<Text>("nameRound", hud);
        nm.realtimeRoundWon = new Text[4];
        nm.scores = new GameObject[4];
        nm.nameWin = new Text[4];
        nm.RoundWonScores = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            nm.realtimeRoundWon[i] = Add<Text>("realtimeRoundWon" + (i + 1), hud);
            nm.scores[i] = Obj("score" + (i + 1), hud);
            nm.nameWin[i] = Add<Text>("nameWin", nm.scores[i]);
            nm.RoundWonScores[i] = Add<Text>("RoundWonScores", nm.scores[i]);
        }
        nm.playerImages = new GameObject[6];
        for (int i = 0; i < 6; i++) (nm.playerImages[i] = Obj("playerImage" + (i + 1), hud)).SetActive(false);
        nm.endbuttons = new[] { Obj("endbuttons host", hud), Obj("endbuttons client", hud) };
        foreach (var b in nm.endbuttons) b.SetActive(false);
        return nm;
    }
}
