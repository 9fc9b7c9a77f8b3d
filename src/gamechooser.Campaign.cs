/*
 * Runs the campaign flow of gamechooser and also spawns the fourth fighter of a versus match.
 * campaign() picks the chosen world's level list, activates one level, spawns one or two players
 * at named spawn points and hands off to StartWaves(), which enables the WavesController.
 * gameOver() and endcampaign() then poll every player for cancel, proceed or rematch, and either
 * restart a level, move to the next world or load another scene. Progress lives in shared fields
 * such as chosenworld, levelnum, restarted, timeFought and deathnum, and Start() keeps the object
 * alive across scene loads so that state carries over. Smaller helpers reset round counters, clear
 * perks, stop controller vibration, count live rigidbodies and set Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public partial class gamechooser : MonoBehaviour
{
	/// <summary>
	/// Picks the spawn point whose summed distance to every existing player is largest, so the new
	/// fighter appears away from the others. It then takes a pooled or new human or AI object and
	/// registers it as player 4. After a delay it plays the spawn effect and activates the fighter
	/// and its health bar.
	/// </summary>
	public virtual IEnumerator spawnplayer4()
	{
		// dist holds the best total so far, starting with spawn1. Each later point must beat it
		// strictly, so ties keep the earlier point. For example, totals of 10, 14 and 14 for
		// spawn1 to spawn3 select spawn2.
		float dist = 0;
		float newdist = 0;
		rdmspawn4 = spawn1;
		// Capture the flag uses the fixed spawn4 instead. With no live players every total is 0,
		// so spawn1 is kept.
		if(gametype != "capturetheflag" && sousgametype != "capturetheflag")
		{
			foreach(GameObject a in instantiatedPlayers)
			{
				// Null or destroyed entries are skipped by Unity's object truth test.
				if(a)
				dist = dist + (a.transform.position - spawn1).magnitude;
			}
			foreach(GameObject a in instantiatedPlayers)
			{
				if(a)
				newdist = newdist + (a.transform.position - spawn2).magnitude;
			}
			if(newdist > dist)
			{
				dist = newdist;
				rdmspawn4 = spawn2;
			}
			newdist = 0;
			foreach(GameObject a in instantiatedPlayers)
			{
				if(a)
				newdist = newdist + (a.transform.position - spawn3).magnitude;
			}
			if(newdist > dist)
			{
				dist = newdist;
				rdmspawn4 = spawn3;
			}
			newdist = 0;
			foreach(GameObject a in instantiatedPlayers)
			{
				if(a)
				newdist = newdist + (a.transform.position - spawn4).magnitude;
			}
			if(newdist > dist)
			{
				dist = newdist;
				rdmspawn4 = spawn4;
			}
			newdist = 0;
		}
		else
		rdmspawn4 = spawn4;
		// The reserve pool's first child is reused before any new prefab is instantiated. It is
		// detached from the pool so the next call sees one child fewer.
		if(PlayerPrefs.GetInt("player4Human") == 1)
		{
			if(reservePlayer.childCount > 0)
			{
				player4 = reservePlayer.GetChild(0).gameObject;
				player4.transform.parent = null;
				player4.transform.position = rdmspawn4;
			}
			else player4 = (GameObject) Object.Instantiate(player, rdmspawn4, Quaternion.identity);
		}
		// If both prefs are 1, this branch runs second and its child replaces the human object as
		// player4.
		if(PlayerPrefs.GetInt("player4AI") == 1)
		{
			GameObject playerAI4 = null;
			if(reserveAi.childCount > 0)
			{
				playerAI4 = reserveAi.GetChild(0).gameObject;
				playerAI4.transform.parent = null;
			}
			else playerAI4 = (GameObject) Object.Instantiate(AI, AI.transform.position, Quaternion.identity);
			// The AI prefab keeps the fighter as child 1. Child 0 is switched on separately before
			// the fighter is placed.
			playerAI4.transform.GetChild(0).gameObject.SetActive(true);
			player4 = playerAI4.transform.GetChild(1).gameObject;
			player4.transform.position = rdmspawn4;
		}
		if(player4 != null)
		{
			// Player 4 takes slot 3 only when player 3 exists, otherwise slot 2, so the list stays
			// packed without a gap.
			if(player3 != null)
			instantiatedPlayers[3] = player4;
			else instantiatedPlayers[2] = player4;
			player4.transform.parent = null;
			((movingplayer) player4.GetComponent(typeof(movingplayer))).playerId = idplayers[3];
			((movingplayer) player4.GetComponent(typeof(movingplayer))).tagbody = "player4";
			// In team mode the fourth fighter takes the "player2" tag instead of "player4".
			if(this.team)
			{
				((movingplayer) player4.GetComponent(typeof(movingplayer))).tagbody = "player2";
			}
			Vector3 scale4 = ((movingplayer) player4.GetComponent(typeof(movingplayer))).animobject.transform.localScale;
			// Sets the x scale to -1, flipping the fighter's sprite to face the other way.
			scale4.x = -1;
			((movingplayer) player4.GetComponent(typeof(movingplayer))).animobject.transform.localScale = scale4;
			// Domination adds 0.1 s per previous death of this player. For example, 5 deaths give
			// 1 + 0.5 = 1.5 s before respawn.
			yield return new WaitForSeconds(1);
			if(gametype == "domination" || sousgametype == "domination")
				yield return new WaitForSeconds(0.1f*player4deathcount);
			((healthbar) healthbarplayer4.GetComponent(typeof(healthbar))).player = player4;
			particlep4.transform.position = player4.transform.position;
			particlep4.Play();
			// The flag is set only when player 4 has strictly more round wins than each other
			// player; a tie leaves it unset.
			if(roundwonplayer4 > roundwonplayer2 && roundwonplayer4 > roundwonplayer3 && roundwonplayer4 > roundwonplayer1)
			((movingplayer) player4.GetComponent(typeof(movingplayer))).winning = true;
			player4.SetActive(true);
			spawnsfx.Play();
			healthbarplayer4.SetActive(true);
			if(PlayerPrefs.GetInt("shadows") == 0)
			rebuilding.SetActive(true);
		}
	}
	/// <summary>
	/// Returns all match counters, domination points, timers and win banners to the start of a
	/// fresh match. The counter components are also flagged to reset and reload.
	/// </summary>
	public virtual void reset()
	{
		roundcount = 1;
		killcountplayer1 = 0;
		stoptimers = false;
		killcountplayer2 = 0;
		killcountplayer3 = 0;
		killcountplayer4 = 0;
		player1deathcount = 0;
		player2deathcount = 0;
		player3deathcount = 0;
		player4deathcount = 0;
		roundwonplayer1 = 0;
		roundwonplayer2 = 0;
		roundwonplayer3 = 0;
		roundwonplayer4 = 0;
		DominationPointNull = 0;
		DominationPointplayer1 = 0;
		DominationPointplayer2 = 0;
		DominationPointplayer3 = 0;
		DominationPointplayer4 = 0;
		currentTime = 0;
		won1.SetActive(false);
		won2.SetActive(false);
		won3.SetActive(false);
		won4.SetActive(false);
		r.SetActive(false);
		this.rond.SetActive(false);
		newcamchild.SetActive(false);
		((counter) counter1.GetComponent(typeof(counter))).resetround = true;
		((counter) counter2.GetComponent(typeof(counter))).resetround = true;
		((counter) counter3.GetComponent(typeof(counter))).resetround = true;
		((counter) counter4.GetComponent(typeof(counter))).resetround = true;
		((counter) counter1.GetComponent(typeof(counter))).reload = true;
		((counter) counter2.GetComponent(typeof(counter))).reload = true;
		((counter) counter3.GetComponent(typeof(counter))).reload = true;
		((counter) counter4.GetComponent(typeof(counter))).reload = true;
		// Player 1's bar also hides its grandparent, one level above the parents hidden for the
		// other bars.
		healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
		healthbarplayer1.transform.parent.gameObject.SetActive(false);
		healthbarplayer2.transform.parent.gameObject.SetActive(false);
		healthbarplayer3.transform.parent.gameObject.SetActive(false);
		healthbarplayer4.transform.parent.gameObject.SetActive(false);
		intd1 = 1;
		intd2 = 1;
		intd3 = 1;
		intd4 = 1;
		d1 = true;
		d2 = true;
		rdoreas.gameObject.SetActive(false);
		rdoredd.gameObject.SetActive(false);
		rdorenb.gameObject.SetActive(false);
		rdorenk.gameObject.SetActive(false);
		rdorest.gameObject.SetActive(false);
		d3 = true;
		d4 = true;
		// roundcount was set to 1 above, so this shows "round 1".
		roundtxt.text = "round " + roundcount;
		winnersfx.Stop();
		stopversus = false;
		// GameObject.Find returns only active objects, so this hides the versus UI only when it is
		// currently shown.
		if(GameObject.Find("VersusUi"))
		GameObject.Find("VersusUi").SetActive(false);
	}
	/// <summary>
	/// Loads one level of the chosen world and spawns the campaign players. It then starts
	/// StartWaves().
	/// </summary>
	public virtual IEnumerator campaign()
	{
		int lv = 0;
		// After a restart the level index comes from levelnum; otherwise the world starts at index
		// 0.
		if(restarted)
		{
			restarted = false;
			lv = levelnum;
		}
		mlevels lvMaster = (mlevels) GameObject.Find("LevelsMaster").GetComponent(typeof(mlevels));
		// A chosenworld value outside m1 to m6 leaves choicedlevels as it was before.
		if(chosenworld == "m1")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m1;
		if(chosenworld == "m2")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m2;
		if(chosenworld == "m3")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m3;
		if(chosenworld == "m4")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m4;
		if(chosenworld == "m5")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m5;
		if(chosenworld == "m6")
		choicedlevels = ((mlevels) lvMaster.GetComponent(typeof(mlevels))).m6;
		animCampaign.SetTrigger(chosenworld);
		choicedlevels[lv].SetActive(true);
		levelnum = lv;
		// The spawn points are looked up only after this wait and after the level was activated
		// above. GameObject.Find cannot see objects that are inactive.
		yield return new WaitForSeconds(4);
		// The gameOver and endcampaign paths set this mixer parameter to -80; this line and the
		// other restore paths set it back to 0.
		musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
		spawn1 = GameObject.Find("Camapaignspawnpointplayer1").transform.position;
		spawn2 = GameObject.Find("Camapaignspawnpointplayer2").transform.position;
		player1 = (GameObject) Object.Instantiate(player, spawn1, Quaternion.identity);
		// Controller pref 0 gives id 4, anything else gives id 0.
		if(PlayerPrefs.GetInt("player1controllerCampaign") == 0)
		((movingplayer) player1.GetComponent(typeof(movingplayer))).playerId = 4;
		else ((movingplayer) player1.GetComponent(typeof(movingplayer))).playerId = 0;;
		if(PlayerPrefs.GetInt("player2Campaign") == 1)
		{
			player2 = (GameObject) Object.Instantiate(player, spawn2, Quaternion.identity);
			// The second player takes the next id in the same group when player 1 already holds
			// that group. p2 pref 0 gives 5 if p1 pref is 0, else 4. A nonzero p2 pref gives 0 if
			// p1 pref is 0, else 1.
			if(PlayerPrefs.GetInt("player2controllerCampaign") == 0)
			{
				if(PlayerPrefs.GetInt("player1controllerCampaign") == 0)
				((movingplayer) player2.GetComponent(typeof(movingplayer))).playerId = 5;
				else ((movingplayer) player2.GetComponent(typeof(movingplayer))).playerId = 4;
			}
			else
			{
				if(PlayerPrefs.GetInt("player1controllerCampaign") == 0)
				((movingplayer) player2.GetComponent(typeof(movingplayer))).playerId = 0;
				else ((movingplayer) player2.GetComponent(typeof(movingplayer))).playerId = 1;
			}
		}
		player1.transform.parent = null;
		((GameObject) Object.Instantiate(CampaignPsSpawn1, spawn1, Quaternion.identity)).SetActive(true);
		player1.SetActive(true);
		// Checks whether player2 exists, which also covers the case where the Campaign pref left
		// it unspawned.
		if(player2)
		{
			player2.transform.parent = null;
			((GameObject) Object.Instantiate(CampaignPsSpawn2, spawn2, Quaternion.identity)).SetActive(true);
			player2.SetActive(true);
		}
		StartCoroutine(StartWaves());
	}
	/// <summary>
	/// Prepares the level and, after 2 s, enables waves and sets the flags that allow timing and
	/// game over.
	/// </summary>
	public virtual IEnumerator StartWaves()
	{
		// The light found here, if any, is switched off while rebuilding and countcells are
		// enabled. It is switched back on after the frame ends.
		GameObject lightObject = GameObject.Find("2DLight");
		if(lightObject)
			lightObject.SetActive(false);
		rebuilding.SetActive(true);
		countcells.SetActive(true);
		yield return new WaitForEndOfFrame();
		if(lightObject)
			lightObject.SetActive(true);
		yield return new WaitForSeconds(2);
		countTime = true;
		startCampaign = true;
		((WavesController)GameObject.Find("WaveMaster").GetComponent(typeof(WavesController))).enabled = true;
		// This is the only place in this file that sets cangameover back to true after gameOver()
		// clears it.
		cangameover = true;
		stopUpdateCampaign = false;
	}	
	/// <summary>
	/// Clears the finished level: dynamic rigidbodies, thrown objects and every level object of the
	/// current world. It then fades out and restores music volume.
	/// </summary>
	public virtual IEnumerator endlevel()
	{
		// Only the first y2 entries are scanned, so y2 must not exceed the array length.
		for(int r = 0; r < y2; r++)
		{
			if(dynamicRigidbodies[r] != null)
			Destroy(dynamicRigidbodies[r]);
		}
		foreach(GameObject a in thrownepee)
		Destroy(a);
		foreach(GameObject a in choicedlevels)
		{
			if(a != null)
			a.SetActive(false);
		}
		animCampaign.SetTrigger("finishalevelfadeout");
		yield return new WaitForSeconds(0.5f);
		musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
		gameOverMusic.Stop();
	}
	/// <summary>
	/// Moves the campaign to the next world after 0.8 s, resetting per-world totals.
	/// </summary>
	public virtual IEnumerator campaignswitch()
	{
		yield return new WaitForSeconds(0.8f);
		timeFought = 0;
		deathnum = 0;
		// m6 has no successor and stays m6.
		if(chosenworld == "m1")
		chosenworld = "m2";
		else if (chosenworld == "m2")
		chosenworld = "m3";
		else if (chosenworld == "m3")
		chosenworld = "m4";
		else if (chosenworld == "m4")
		chosenworld = "m5";
		else if (chosenworld == "m5")
		chosenworld = "m6";
		// The clean-up deactivates every level of the finished world's list; campaign() runs its
		// first step at once, so it starts last, switching to the new world's list and activating
		// its first level.
		reset();
		for(int r = 0; r < y2; r++)
		{
			if(dynamicRigidbodies[r] != null)
			Destroy(dynamicRigidbodies[r]);
		}
		foreach(GameObject a in thrownepee)
		Destroy(a);
		foreach(GameObject a in choicedlevels)
		{
			if(a != null)
			a.SetActive(false);
		}
		StartCoroutine(campaign());
	}
	/// <summary>
	/// Finishes a world. It stores best time and fewest deaths, unlocks rewards, and then waits for
	/// a menu choice or, after m6, loads the final scene.
	/// </summary>
	public virtual IEnumerator endcampaign()
	{
		winmelo.Stop();
		// am is the winner sound's mixer group, captured in Start(). Here it only decides whether
		// the music mixer is touched.
		if(am)
		musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", - 80);
		if(chosenworld != "m6")
		{
			appearsfx.Play();
			winnersfx.Play();
		}
		// A stored value of 0 counts as "no record yet". For example, a stored 95.2 and a
		// timeFought of 80 store 80, while a stored 0 stores any time.
		if(PlayerPrefs.GetFloat(chosenworld + "time") == 0 || timeFought < PlayerPrefs.GetFloat(chosenworld + "time"))
			PlayerPrefs.SetFloat(chosenworld + "time", timeFought);
		if(PlayerPrefs.GetInt(chosenworld + "death") == 0 || deathnum < PlayerPrefs.GetInt(chosenworld + "death"))
			PlayerPrefs.SetInt(chosenworld + "death", deathnum);
		timeFought = 0;
		deathnum = 0;
		animCampaign.SetTrigger("endcampaign" + chosenworld);
		// The second character of the world name is the world digit. For example, "m3" writes
		// "level3done" and "unlockcharacter3".
		char charac = chosenworld[1];
		PlayerPrefs.SetInt("level" + charac + "done", 1);
		PlayerPrefs.SetInt("unlockcharacter" + charac, 1);
		yield return new WaitForSeconds(2);
		if(chosenworld == "m6")
		{
			yield return new WaitForSeconds(7.4f);
			yield return new WaitForEndOfFrame();
			Application.LoadLevel(4);
			Destroy(GameObject.Find("Rewired Input Manager"));
			Destroy(GameObject.Find("QualitySettingsMenu"));
			if(am)
			musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
			Destroy(GameObject.Find("mastergame"));
			yield break;
		}
		// The buttons are polled once per frame. When several are pressed in the same frame,
		// cancel wins over proceed and proceed over rematch.
		while(true)
		{
			if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("cancel"))
			{
				Destroy(GameObject.Find("Rewired Input Manager"));
				Destroy(GameObject.Find("QualitySettingsMenu"));
				GameObject loadingScreen = (GameObject) Instantiate(loadingGo, loadingGo.transform.position, Quaternion.identity);
				loadingScreen.transform.parent = null;
				loadingScreen.SetActive(true);
				yield return new WaitForEndOfFrame();
				Application.LoadLevel(0);
				winnersfx.Stop();
				if(am)
					musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				Destroy(GameObject.Find("mastergame"));
				break;
			}
			else if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("proceed"))
			{
				loadingeffect.SetActive(true);
				yield return new WaitForEndOfFrame();
				// Because the object survives scene loads, the advanced chosenworld is still set
				// when scene 1 loads.
				if(chosenworld == "m1")
					chosenworld = "m2";
				else if (chosenworld == "m2")
					chosenworld = "m3";
				else if (chosenworld == "m3")
					chosenworld = "m4";
				else if (chosenworld == "m4")
					chosenworld = "m5";
				else if (chosenworld == "m5")
					chosenworld = "m6";
				winnersfx.Stop();
				if(am)
					musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				Application.LoadLevel(1);
				break;
			}
			else if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
			{
				animCampaign.SetTrigger("default");
				loadingeffect.SetActive(true);
				winnersfx.Stop();
				// Waits five end-of-frame steps before the rematch scene loads.
				for(int ww = 0; ww < 5; ww++)
					yield return new WaitForEndOfFrame();
				if(am)
					musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				Application.LoadLevel(2);
				break;
			}
			else
			yield return null;
		}
	}
	/// <summary>
	/// Runs when the campaign run is lost. It counts the death, stops the clock and clears perks.
	/// Then it waits for rematch, proceed or cancel.
	/// </summary>
	public virtual IEnumerator gameOver()
	{
		countTime = false;
		deathnum++;
		cangameover = false;
		gameoverSfx.Play();
		resetperks();
		yield return new WaitForSeconds(3);
		gameOverMusic.Play();
		musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", - 80);
		animCampaign.ResetTrigger("overridefade");
		animCampaign.SetTrigger("gameover");
		((WavesController)GameObject.Find("WaveMaster").GetComponent(typeof(WavesController))).extint();
		// f is only ever set to 2 right before a break, so the loop ends through break.
		int f = 1;
		while(f == 1)
		{
			if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("rematch") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
			{
				// Unlike endlevel(), this destroys every entry of dynamicRigidbodies, not just the
				// first y2.
				foreach(GameObject a in dynamicRigidbodies)
				Destroy(a);
				foreach(GameObject f2 in thrownepee)
				Destroy(f2);
				foreach(GameObject a in choicedlevels)
				{
					if(a != null)
					a.SetActive(false);
				}
				animCampaign.SetTrigger("finishalevelfadeout");
				yield return new WaitForSeconds(0.5f);
				musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				gameOverMusic.Stop();
				restarted = true;
				timeFought = 0;
				// levelnum 0 together with restarted makes campaign() begin the world from its
				// first level, and the world totals start over.
				levelnum = 0;
				deathnum = 0;
				StartCoroutine(campaign());
				f = 2;
				break;
			}
			else if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("proceed") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("proceed"))
			{
				foreach(GameObject a in dynamicRigidbodies)
				Destroy(a);
				foreach(GameObject a in thrownepee)
				Destroy(a);
				foreach(GameObject a in choicedlevels)
				{
					if(a != null)
					a.SetActive(false);
				}
				animCampaign.SetTrigger("finishalevelfadeout");
				yield return new WaitForSeconds(0.5f);
				// Proceed retries the current level through restarted and the kept levelnum. Time
				// and deaths carry on unless that level is the first one.
				if(levelnum == 0)
				{
					timeFought = 0;
					deathnum = 0;
				}
				restarted = true;
				musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				gameOverMusic.Stop();
				StartCoroutine(campaign());
				f = 2;
				break;
			}
			else if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel") ||Rewired.ReInput.players.GetPlayer(0).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(1).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(2).GetButtonDown("cancel") || Rewired.ReInput.players.GetPlayer(3).GetButtonDown("cancel"))
			{
				Destroy(GameObject.Find("Rewired Input Manager"));
				Destroy(GameObject.Find("QualitySettingsMenu"));
				GameObject loadingScreen = (GameObject) Instantiate(loadingGo, loadingGo.transform.position, Quaternion.identity);
				loadingScreen.transform.parent = null;
				loadingScreen.SetActive(true);
				gameOverMusic.Stop();
				musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0);
				yield return new WaitForEndOfFrame();
				Application.LoadLevel(0);
				Destroy(GameObject.Find("mastergame"));
				f = 2;
				break;
			}
			yield return new WaitForEndOfFrame();
		}
	}
	public virtual void resetperks()
	{
		// Each perk's pref key is the perk object's name.
		foreach(GameObject perk in perksGo)
			PlayerPrefs.SetInt(perk.name, 0);
	}
	public virtual void stopvibration(int k)
	{
		StartCoroutine(stopvibre(k));
	}
	public virtual IEnumerator stopvibre(int k)
	{
		// WaitForSeconds runs on scaled time, so multiplying by timeScale keeps about 0.4 real
		// seconds. For example, at timeScale 0.2 it waits 0.08 scaled seconds.
		yield return new WaitForSeconds(0.4f*Time.timeScale);
		// k is cast directly to the gamepad index, and both motors are set to 0.
		XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex) k, 0, 0);
	}
	public virtual void Start()
	{
		// Keeps this object and fields such as chosenworld and levelnum alive when
		// Application.LoadLevel switches scenes.
		DontDestroyOnLoad(this.gameObject);
		am = winnersfx.outputAudioMixerGroup;
		// One clock for the life of this object; a loop started at every level load would count
		// once more per load.
		countdeltaTime();
	}
	public virtual IEnumerator waiting()
	{
		yield return new WaitForSeconds(2.5f);
		wait = true;
	}
	/// <summary>
	/// Counts the non-null entries among the first y2 dynamic rigidbodies into y. With boucle(), it
	/// repeats every 0.5 s for as long as the coroutine runs; each extra call to check() starts one
	/// more such loop.
	/// </summary>
	public virtual void check()
	{
		int liveCount = 0;
		for(int r = 0; r < y2; r++)
		{
			if(dynamicRigidbodies[r] != null)
			liveCount++;
		}
		y = liveCount;
		StartCoroutine(boucle());
	}
	public virtual IEnumerator boucle()
	{
		yield return new WaitForSeconds(0.5f);
		check();
	}
	/// <summary>
	/// The quality menu check runs last, so an open menu pauses time even while slow motion is
	/// active.
	/// </summary>
	public virtual void slowing()
	{
		// Slow motion at 0.2 applies only while slow is set and rond's parent is active in the
		// hierarchy; otherwise time runs at 1.
		if(slow && rond.transform.parent.gameObject.activeInHierarchy)
		Time.timeScale = 0.2f;
		else Time.timeScale = 1;
		if(qualitysettingsmenu.activeInHierarchy)
		Time.timeScale = 0;
	}
	public new virtual void Main()
	{
	}
}
