/*
 * Runs a networked last-player-standing match over Photon. On enable it loads the online scene,
 * the host picks a random world, and each client spawns its own avatar. Update then counts lost
 * avatars and the shared death flags until the round ends. endround credits the winner and either
 * changes map and respawns everyone or shows the final ranking. OnPhotonSerializeView carries each
 * player's round wins and death flag and the chosen world, which is how non-hosts learn the world
 * that launchGame waits for.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Rewired;
public class NetworkManager : MonoBehaviour {

	public GameObject player;

	/// <summary>
	/// An empty string means no world is chosen yet; non-hosts wait in launchGame until a world
	/// name arrives over the stream.
	/// </summary>
	string world = string.Empty;
	GameObject[] chosenworld;
	GameObject dynamicPlayer;
	/// <summary>
	/// Spawn points for slots 0 to 3, read from the objects named spawnpointplayer1 to
	/// spawnpointplayer4.
	/// </summary>
	Vector3[] spawns = new Vector3[4];

	int lifenum;
	int id;
	/// <summary>
	/// Counted up in Update when an avatar is lost, and reset to 0 by endround.
	/// </summary>
	int lostAvatars;
	/// <summary>
	/// Gates the round logic in Update; it is set after spawning and cleared when a round ends, so
	/// endround starts once per round.
	/// </summary>
	bool began;

	/// <summary>
	/// Keeps Update from starting a second respawn while one is still pending.
	/// </summary>
	bool isspawning;

	/// <summary>
	/// These arrays hold 4 entries, indexed by Photon player ID - 1 (Photon numbers the room's
	/// players from 1).
	/// </summary>
	bool[] playerisdead = new bool[4];
	int[] wonround = new int[4];
	/// <summary>
	/// Starts at 1 and is shown as "round N" after each increment in endround.
	/// </summary>
	int roundcount=1;

	bool host;

	public Animator a;
	bool sendround;
	/// <summary>
	/// Index into chosenworld of the map that is currently active.
	/// </summary>
	int lvnum;
	public Text nameRound;
	public Text [] nameWin;


	PhotonPlayer[] playerl;
	void OnEnable()
	{
		PhotonNetwork.LoadLevel(3);
		playerl = PhotonNetwork.playerList;
		 // This client's slot, which selects the entries it writes to the stream.
		 id = PhotonNetwork.player.ID - 1;
		host = PhotonNetwork.isMasterClient;

		 StartCoroutine(launchGame());
	}
	IEnumerator endround()
	{
		roundcount++;
		roundnum.text = "round " + roundcount;
		sendround = true;
		int i = 0;
		int j=0;
		// The winner is the first slot whose death flag is clear, and i keeps that slot for the
		// rest of the coroutine: with flags {true, false, true, true}, i is 1.
		for (i =0;i<playerisdead.Length;i++)
		{
			if (!playerisdead[i])
			{
				break;
			}
		}

		nameRound.text = playerl[i].name + " won the round !";
		wonround[i]++;
	

		a.SetTrigger("wonround");

		// Updates the live round-win display for each player in the room.
		for (j =0;j < playerl.Length;j++)
		{
			realtimeRoundWon[j].text = string.Empty + wonround[j];
		}
		
		yield return new WaitForSeconds(3);
		// Below 3 round wins, the match goes on: switch map, clear deaths and lostAvatars, then respawn
		// after 2 s.
		if (wonround[i] < 3)
		{
			a.SetTrigger("round");

			changemap();
			// The old avatar is destroyed first, so that firstspawn can create a fresh one at this
			// player's own spawn point.
			PhotonNetwork.Destroy(dynamicPlayer);
			for (int k = 0; k < playerisdead.Length; k++)
			{
				playerisdead[k] = false;
			}
			lostAvatars = 0;
			yield return new WaitForSeconds(2);
			firstspawn();
		}
		else
		{
			nameWin[0].text = playerl[i].name + " won !";
			RoundWonScores[0].text = string.Empty + wonround[i];
			// Final ranking: entry 0 holds the match winner, and the later entries hold the other
			// players in descending order of round wins.
			int highscore = 0;
			int u = 0;
			int highscoreplayer = 0;
			// With two players, the other entry is the one index that differs from i, and score
			// panels 2 and 3 are hidden.
			if (playerl.Length == 2)
			{
				u = 0;
				for (u = 0; u < playerl.Length; u++)
				{
					if (u != i)
					{
						break;
					}
				}
				nameWin[1].text = playerl[u].name;
				RoundWonScores[1].text = string.Empty + wonround[u];
				scores[2].SetActive(false);
				scores[3].SetActive(false);

			}else if (playerl.Length == 3)
			{
				u = 0;
				// With three players, second place goes to the non-winner with the most round
				// wins, and third place goes to the remaining player.
				for (u = 0; u < playerl.Length; u++)
				{
					if (u != i)
					{
						if (wonround[u] >= highscore)
						{
							highscore = wonround[u];
							highscoreplayer = u;
						}
						
                    }
				}
                nameWin[1].text = playerl[highscoreplayer].name;
                RoundWonScores[1].text = string.Empty + wonround[highscoreplayer];
                for (u = 0; u < playerl.Length; u++)
				{
					if (u != i && u != highscoreplayer)
					{
						break;
					}

				}

				nameWin[2].text = playerl[u].name;
                RoundWonScores[2].text = string.Empty + wonround[u];
			}
			else if (playerl.Length == 4)
			{
				u = 0;
				// Ties go to the later index because of >=: with four players, wonround {1,3,2,2}
				// and i = 1, highscoreplayer becomes 3, highscoreplayer2 becomes 2, and the last
				// loop stops at 0.
				for (u = 0; u < playerl.Length; u++)
				{
					if (u != i)
					{
						if (wonround[u] >= highscore)
						{
							highscore = wonround[u];
							highscoreplayer = u;
						}
						
                    }
				}
                nameWin[1].text = playerl[highscoreplayer].name;
                RoundWonScores[1].text = string.Empty + wonround[highscoreplayer];
				int highscoreplayer2 = 0;
				highscore = 0;
				 u = 0;
				for (u = 0; u < playerl.Length; u++)
				{

					if (u != i && u != highscoreplayer)
					{
						if (wonround[u] >= highscore)
						{
							highscore = wonround[u];
							highscoreplayer2 = u;
						}
					}
				}

				nameWin[2].text = playerl[highscoreplayer2].name;
                RoundWonScores[2].text = string.Empty + wonround[highscoreplayer2];
					for (u = 0; u < playerl.Length; u++)
					{
					if (u != i && u!=highscoreplayer && u!=highscoreplayer2)
					{
						break;
					}
					}
					nameWin[3].text = playerl[u].name;
					RoundWonScores[3].text = string.Empty + wonround[u];

			}
			a.SetTrigger("end");



			yield return new WaitForSeconds(3);
			// The host gets endbuttons[0] and the other clients get endbuttons[1].
			if (host)
			{
				endbuttons[0].SetActive(true);
			}
			else
			{
				endbuttons[1].SetActive(true);
				while (true)
				{
					if (ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel") || ReInput.players.GetPlayer(0).GetButtonDown("Options") || ReInput.players.GetPlayer(1).GetButtonDown("Options") || ReInput.players.GetPlayer(2).GetButtonDown("Options") || ReInput.players.GetPlayer(3).GetButtonDown("Options"))
					{
					}
					yield return new WaitForEndOfFrame();
				}
			}
		

			
		}


	}

	/// <summary>
	/// Re-reads the spawn points, because changemap may have activated a different map, then spawns
	/// this player at its own slot and re-enables the round logic in Update.
	/// </summary>
	void firstspawn()
	{
		for (int i = 0; i < 4;i++)
		{
			spawns[i] = GameObject.Find("spawnpointplayer" + (i + 1)).transform.position;
		}
		
		dynamicPlayer = PhotonNetwork.Instantiate("player", spawns[PhotonNetwork.player.ID - 1], Quaternion.identity,1);
		began = true;
	}

	void Update()
	{
		
		if (began)
		{
			// lostAvatars counts the lost avatars: the first two are respawned one at a time, the third
			// leaves this player dead.
			if (lostAvatars < 3)
			{
				// The increment sits last in the condition, so it runs only when no avatar exists
				// and no respawn is pending; a frame with a live avatar does not count. The third
				// loss makes the count 3, so no respawn starts.
				if (dynamicPlayer == null && isspawning == false && ++lostAvatars < 3)
				{
					isspawning = true;
					StartCoroutine(spawning());
				}
			}
			else
			{
				// This client marks only its own slot; OnPhotonSerializeView passes the flag to
				// the other clients.
				playerisdead[PhotonNetwork.player.ID - 1] = true;
			}

			int amountofDeathPlayers = 0;

			for (int i =0;i<4;i++)
			{
				if (playerisdead[i])
				{
					amountofDeathPlayers++;
				}
			}
			// The round ends when at most one of the room's players is left alive.
			if (amountofDeathPlayers > playerl.Length - 2)
			{
				// With three players, two death flags give 2 > 1 and end the round; began is
				// cleared first, so the next frame does not start endround again.
				began = false;
				StartCoroutine(endround());
				
				
			}
		}
	}

	IEnumerator spawning()	
	{
		// A respawn uses any of the four spawn points at random; the integer Random.Range excludes
		// 4.
		Vector3 spawnPoint = spawns[Random.Range(0, 4)];


		dynamicPlayer = PhotonNetwork.Instantiate("player",spawnPoint, Quaternion.identity,1);
		dynamicPlayer.GetComponent<idPlayer>().playerId = 0;
		// The avatar is activated after 1 s, and only then is isspawning cleared so that Update
		// can allow another respawn.
		yield return new WaitForSeconds(1);
		dynamicPlayer.SetActive(true);
		isspawning = false;
	}
	void changemap()
	{
		// Hides the current map, advances lvnum and wraps to 0 past the end: with 3 maps, index 2
		// goes to 0.
		chosenworld[lvnum].SetActive(false);
		lvnum++;
		if (lvnum  >= chosenworld.Length){
			lvnum = 0;
		}
		chosenworld[lvnum].SetActive(true);
	}

	public Text roundnum;
	public GameObject[] scores;
	public Text[] playernames;
	public Text[] RoundWonScores;
	public Text[] realtimeRoundWon;
	public GameObject[] playerImages;
	public GameObject[] endbuttons;
	/// <summary>
	/// The playerImages to show depend on the room size; after that, the world is chosen and this
	/// player spawns.
	/// </summary>
	IEnumerator launchGame()
	{
		int pnum = PhotonNetwork.playerList.Length;
		if (pnum == 2)
		{
			playerImages[0].SetActive(true);
			playerImages[1].SetActive(true);


		}else if (pnum == 3)
		{
			playerImages[2].SetActive(true);
			playerImages[4].SetActive(true);
			playerImages[1].SetActive(true);


		}else if (pnum == 4)
		{
			playerImages[2].SetActive(true);
			playerImages[3].SetActive(true);
			playerImages[4].SetActive(true);
			playerImages[5].SetActive(true);


		}
		a.SetTrigger("round");
		Debug.Log("SartAnimRound");
		if (host)
		{
			// The integer Random.Range gives 1 to 6, so the host picks one of multiplayerlevelsm1
			// to multiplayerlevelsm6.
			world = "multiplayerlevelsm" + Random.Range(1, 7);
			// The online scene that OnEnable asked for is loaded by the next frame.
			yield return null;
		}
		else
		{
			// Non-hosts check each frame until OnPhotonSerializeView fills in world.
			while (world == string.Empty)
			{
				yield return new WaitForEndOfFrame();
			}
		}
		Debug.Log("has chosen a level");
		// The world object's multiLevels.lvls lists its maps, and the first one is shown at the
		// start.
		chosenworld = GameObject.Find(world).GetComponent<multiLevels>().lvls;
		chosenworld[0].SetActive(true);
		lvnum = 0;
		for (int i = 0; i < 4; i++)
		{
			spawns[i] = GameObject.Find("spawnpointplayer" + (i + 1)).transform.position;
		}
		Debug.Log("hasFoundSpawns");
		// Each client spawns its own avatar at the spawn point of its slot (Photon ID - 1).
		dynamicPlayer = PhotonNetwork.Instantiate("player", spawns[PhotonNetwork.player.ID - 1], Quaternion.identity, 1);
		Debug.Log("Spawning");
		began = true;
		Debug.Log("StartUpdate");

	}
	void OnPhotonSerializeView(PhotonStream stream,PhotonMessageInfo info)
	{
		// Reads happen in the same order as the writes: slot and wins, then slot and death flag,
		// then world.
		if (stream.isWriting)
		{
		
				// Every writer sends the same items: its round wins, its death flag (dead or not, so a
				// cleared flag reaches the others too) and the world it knows.
				stream.SendNext(id);
				stream.SendNext(wonround[id]);
				stream.SendNext(id);
				stream.SendNext(playerisdead[id]);
				stream.SendNext(world);

		}
		else
		{
			{
				int playerIndex = (int)stream.ReceiveNext();
				int roundsWon = (int)stream.ReceiveNext();
				// A slot outside 0 to 3 is ignored, so a bad index cannot go out of range.
				if (playerIndex >= 0 && playerIndex < wonround.Length)
				{
					wonround[playerIndex] = roundsWon;
				}
			}
			{
				int playerIndex = (int)stream.ReceiveNext();
				bool isDead = (bool)stream.ReceiveNext();
				if (playerIndex >= 0 && playerIndex < playerisdead.Length)
				{
					playerisdead[playerIndex] = isDead;
				}
			}
            // Only non-hosts take the world from the stream; the host keeps the one it picked.
            if (!host)
            {
                world = (string)stream.ReceiveNext();
            }
			
		}

	}
}
