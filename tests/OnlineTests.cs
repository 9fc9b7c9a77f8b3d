/*
 * Joins a Photon room of two to four players through Scenes.JoinOnline and plays rounds by
 * destroying the avatars of every player but one. It then checks the round and match texts each
 * client shows. Eliminate finds a player's avatar at its spawn point and destroys it three times,
 * following the replacement that appears each time. It expects no replacement after the third
 * loss.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OnlineTests : Host
{
    /// <summary>A room of n players, numbered from 1 as Photon numbers them.</summary>
    static PhotonPlayer[] Room(int n) => Enumerable.Range(1, n).Select(i => new PhotonPlayer(i, "P" + i)).ToArray();
    static GameObject[] Avatars() => Object.FindObjectsOfType(typeof(idPlayer)).Select(c => ((Component)c).gameObject).ToArray();

    /// <summary>The game loses player p's avatar three times (destroyed, as a fallen fighter is).</summary>
    static void Eliminate(int p)
    {
        var spawn = GameObject.Find("spawnpointplayer" + (p + 1)).transform.position;
        // The avatar is matched by exact spawn position, so Eliminate is called right after the
        // avatars appear, before they move.
        var avatar = Avatars().First(a => a.transform.position == spawn);
        for (int life = 0; life < 3; life++)
        {
            var before = Avatars();
            PhotonNetwork.Destroy(avatar);
            Frame.Run(1.2f);
            // The replacement is whichever avatar is absent from the snapshot taken before the
            // destroy. A null means no new one appeared within 1.2 s.
            avatar = Avatars().Except(before).FirstOrDefault();
        }
        Assert.Null(avatar);
    }

    [Fact]
    public void FourPlayersRankedOnceOneWinsThreeRounds()
    {
        var clients = Scenes.JoinOnline(Room(4));
        // The round winners are player 2 (index 1) once and then player 1 three times. Player 1
        // thus reaches three round wins, and after 6.5 s the end screen shows the ranking.
        foreach (int winner in new[] { 1, 0, 0, 0 })
        {
            Assert.True(Frame.RunUntil(() => Avatars().Length == 4, 10));
            foreach (int p in Enumerable.Range(0, 4).Where(p => p != winner)) Eliminate(p);
            Frame.Run(0.2f);
            Assert.All(clients, c => Assert.Equal("P" + (winner + 1) + " won the round !", c.nameRound.text));
        }
        Frame.Run(6.5f);
        // The expected ranking is P1, P2, P4, P3 with round wins 3, 1, 0, 0, so P4 is listed above
        // P3 although both have 0.
        Assert.All(clients, c => Assert.Equal(new[] { "P1 won !", "P2", "P4", "P3" }, c.nameWin.Select(t => t.text)));
        Assert.All(clients, c => Assert.Equal(new[] { "3", "1", "0", "0" }, c.RoundWonScores.Select(t => t.text)));
        Assert.True(clients[0].endbuttons[0].activeSelf && clients[3].endbuttons[1].activeSelf);
        Assert.Empty(Frame.errors);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void RoundEndsWhenOnlyTheLastPlayerIsLeft(int n)
    {
        var clients = Scenes.JoinOnline(Room(n));
        Assert.True(Frame.RunUntil(() => Avatars().Length == n, 10));
        // Players 1 to n-1 fall, leaving player n as the round winner with a realtime round count
        // of 1 on every client.
        for (int p = 0; p < n - 1; p++) Eliminate(p);
        Frame.Run(0.2f);
        Assert.All(clients, c => Assert.Equal("P" + n + " won the round !", c.nameRound.text));
        Assert.All(clients, c => Assert.Equal("1", c.realtimeRoundWon[n - 1].text));
        Assert.Empty(Frame.errors);
    }
}
