/*
 * Sets up a versus or campaign match, ticks a timer, swaps to a new map between rounds and starts
 * the awards step, each as a generator whose enumerator moves through numbered states in MoveNext.
 * Each enumerator keeps the gamechooser it works on in self and reads and writes that object's
 * fields directly, so these steps share its match state (mode, limits, counters, players, UI
 * objects) with the rest of the class. Level set-up reads the PlayerPrefs written by the menu,
 * picks a sub-mode and map, waits one frame and then 2.2 seconds, and then spawns players and
 * shows the health bars. The map swap destroys the round's players, spawned rigidbodies and thrown
 * swords, resets the tallies, calls changemap, and respawns after the same 2.2-second pause,
 * restarting the clock one second later.
 */
using UnityEngine;

public partial class gamechooser : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Generator shell passed to StartCoroutine_Auto; each GetEnumerator call builds a new
	/// LevelSetupEnumerator, so every enumeration starts again from the first state.
	/// </summary>
	[System.Serializable]
	internal sealed class LevelSetupCoroutine : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
	{
		internal gamechooser self;

		public LevelSetupCoroutine(gamechooser self_)
		{
			self = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
		{
			return new LevelSetupEnumerator(self);
		}

		[System.Serializable]
		internal sealed class LevelSetupEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Refers to the same array that is assigned to self.dynamicRigidbodies in the main
			/// body.
			/// </summary>
			internal GameObject[] rigidbodies;

			internal int subModeRoll;

			/// <summary>
			/// The world object found for the active mode; its mlevels component supplies the level
			/// arrays for the chosen world.
			/// </summary>
			internal GameObject worldLevel;

			/// <summary>
			/// Keeps the 2DLight object across the yield between states 2 and 3, because
			/// GameObject.Find returns only active objects and could not find it again once it is
			/// turned off.
			/// </summary>
			internal GameObject lightObject;

			/// <summary>
			/// This index, array and length field, and those that follow, are the state of the
			/// three slider loops and the level loop; they live on the enumerator so the values
			/// survive between MoveNext calls.
			/// </summary>
			internal int sliderIndex;

			internal GameObject[] sliders;

			internal int sliderCount;

			internal int shownSliderIndex;

			internal GameObject[] shownSliders;

			internal int shownSliderCount;

			internal int hiddenSliderIndex;

			internal GameObject[] hiddenSliders;

			internal int hiddenSliderCount;

			internal int introSliderIndex;

			internal GameObject[] introSliders;

			internal int introSliderCount;

			internal int levelIndex;

			internal GameObject[] levels;

			internal int levelCount;

			internal gamechooser self;

			public LevelSetupEnumerator(gamechooser self_)
			{
				self = self_;
			}

			/// <summary>
			/// The first call (any state other than 1, 2 or 3) runs the main body and yields a
			/// WaitForEndOfFrame that moves to state 2; state 2 yields 2.2 seconds and moves to
			/// state 3; state 3 spawns players and finishes. Early exits for other scenes and for
			/// campaign go straight to FinishSetup, which sets state 1 so that any later call
			/// returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (base._state)
				{
				case 1:
					return false;
				case 2:
					// If no active object named 2DLight exists, lightObject stays null and state 3
					// skips turning it back on.
					if (UnityEngine.GameObject.Find("2DLight"))
					{
						lightObject = UnityEngine.GameObject.Find("2DLight");
						lightObject.SetActive(false);
					}
					return Yield(3, new UnityEngine.WaitForSeconds(2.2f));
				case 3:
					// In mashup the flag depends on the rolled sub-mode, so both gametype and
					// sousgametype are checked.
					if (self.gametype == "capturetheflag" || self.sousgametype == "capturetheflag")
					{
						self.spawnflag();
					}
					// spawnplayers runs as its own coroutine, and this step does not wait for it
					// to finish.
					self.StartCoroutine_Auto(self.spawnplayers());
					if (lightObject)
					{
						lightObject.SetActive(true);
					}
					// Turns on the shared parent two levels above health bar 1 and then each bar's
					// own parent; bars 3 and 4 are shown only when those player objects exist.
					self.healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
					self.healthbarplayer1.transform.parent.gameObject.SetActive(true);
					self.healthbarplayer2.transform.parent.gameObject.SetActive(true);
					if (self.player3 != null)
					{
						self.healthbarplayer3.transform.parent.gameObject.SetActive(true);
					}
					if (self.player4 != null)
					{
						self.healthbarplayer4.transform.parent.gameObject.SetActive(true);
					}
					self.check();
					return FinishSetup();
				}
				// Music is muted at -80 dB for the whole set-up; FinishSetup raises it back to 0
				// dB except for campaign on scene 1.
				if (self.am)
				{
					self.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", -80f);
				}
				if (UnityEngine.Application.loadedLevel != 0)
				{
					self.loadingeffect.gameObject.SetActive(false);
				}
				// The array has the pref value plus one slots, so a missing pref (read as 0) still
				// gives a one-slot array; SwapMapEnumerator later destroys every element of this
				// array.
				self.y2 = UnityEngine.PlayerPrefs.GetInt("DynamicRigidbodies");
				rigidbodies = (self.dynamicRigidbodies = new GameObject[self.y2 + 1]);
				self.wait = false;
				// The versus settings are read when the level loads, after the set-up menu (scene 2)
				// has chosen the mode and written them.
				if (UnityEngine.Application.loadedLevel == 1 && self.gametype != "campaign")
				{
					// Clears the death and fight-time tallies and then loads the versus limits;
					// mashup overwrites two of them below.
					self.deathnum = 0;
					self.timeFought = 0;
					self.killcount = UnityEngine.PlayerPrefs.GetInt("numberofkillperrounddeathmatch");
					self.DominationTarget = UnityEngine.PlayerPrefs.GetInt("numberofpointspergame");
					self.swapmapdominationTime = UnityEngine.PlayerPrefs.GetInt("timeperround");
					self.deathcount = UnityEngine.PlayerPrefs.GetInt("numberoflivesperrounddeathmatch");
					if (self.gametype == "mashup")
					{
						self.DominationTarget = UnityEngine.PlayerPrefs.GetInt("numberofpointspergamemashup");
						self.deathcount = UnityEngine.PlayerPrefs.GetInt("numberoflivesperroundmashup");
						// This 1000 is later replaced by 100 in the mashup block further down, so
						// the kill limit that applies in mashup is 100.
						self.killcount = 1000;
						// Range with int arguments excludes the upper bound, so subModeRoll is 0, 1 or
						// 2. A third player forces deathmatch in place of capture the flag.
						subModeRoll = UnityEngine.Random.Range(0, 3);
						if (subModeRoll == 0)
						{
							self.sousgametype = "deathmatch";
						}
						if (subModeRoll == 1)
						{
							if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 1 || UnityEngine.PlayerPrefs.GetInt("player3AI") == 1)
							{
								self.sousgametype = "deathmatch";
							}
							else
							{
								self.sousgametype = "capturetheflag";
							}
						}
						if (subModeRoll == 2)
						{
							self.sousgametype = "domination";
						}
					}
					// roundcount is 0 before the first match and 1 after reset() for a rematch, so
					// every match reads its round total (the mode may have changed in the menu). It
					// is then set to 1, and the total from prefs is kept in initialroundcount. A
					// gametype that matches none of the three branches leaves the total at 0.
					if (self.roundcount <= 1)
					{
						if (self.gametype == "deathmatch")
						{
							self.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundsdeathmatch");
						}
						if (self.gametype == "capturetheflag")
						{
							self.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundscapturetheflag");
						}
						if (self.gametype == "mashup")
						{
							self.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundsmashup");
						}
						self.initialroundcount = self.roundcount;
						self.roundcount = 1;
					}
				}
				// Only scene 1 goes on to build a match. Other scenes hide all four health bars
				// (scene 0 leaves them as they are) and finish at once, so the spawn steps in
				// states 2 and 3 never run there.
				if (UnityEngine.Application.loadedLevel != 1)
				{
					if (UnityEngine.Application.loadedLevel != 0)
					{
						self.healthbarplayer1.transform.parent.gameObject.SetActive(false);
						self.healthbarplayer2.transform.parent.gameObject.SetActive(false);
						self.healthbarplayer3.transform.parent.gameObject.SetActive(false);
						self.healthbarplayer4.transform.parent.gameObject.SetActive(false);
					}
					return FinishSetup();
				}
				// Campaign skips every versus option below. Because the scene is 1, FinishSetup
				// then leaves the music at -80 dB and does not set countTime.
				if (self.gametype == "campaign")
				{
					self.StartCoroutine_Auto(self.restorereserve());
					self.stopversus = true;
					self.StartCoroutine_Auto(self.campaign());
					self.check();
					return FinishSetup();
				}
				// Capture the flag and domination get death and kill limits of 1000; deathmatch
				// and mashup keep the values read from prefs until their own blocks below.
				if (self.gametype != "deathmatch" && self.gametype != "mashup")
				{
					self.deathcount = 1000;
					self.killcount = 1000;
				}
				if (self.gametype == "deathmatch")
				{
					// A value of 0 turns off the shield child on both the player and playerAI
					// objects; any other value turns it on.
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsdeathmatch") == 0)
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
					// A value of 1 sets kill, keeps the kill limit from prefs and replaces the
					// lives limit with 100. Any other value clears kill, keeps the lives limit and
					// replaces the kill limit with 100.
					if (UnityEngine.PlayerPrefs.GetInt("countdeathmatchmode") == 1)
					{
						self.kill = true;
						self.deathcount = 100;
					}
					else
					{
						self.kill = false;
						self.killcount = 100;
					}
					if (UnityEngine.PlayerPrefs.GetInt("slowmotiondeathmatch") == 0)
					{
						self.occultwin.SetActive(false);
					}
					else
					{
						self.occultwin.SetActive(true);
					}
					// The zoom check runs after the slow-motion check and turns occultwin off
					// whenever zoom is 0. So slow motion on with zoom off still ends with
					// occultwin hidden. Zoom on hides newcam and the rond parent and leaves
					// occultwin as slow motion set it.
					if (UnityEngine.PlayerPrefs.GetInt("zoomdeathmatch") == 0)
					{
						self.occultwin.SetActive(false);
						self.rond.transform.parent.gameObject.SetActive(true);
						self.newcam.SetActive(true);
					}
					else
					{
						self.newcam.SetActive(false);
						self.rond.transform.parent.gameObject.SetActive(false);
					}
				}
				if (self.gametype == "capturetheflag")
				{
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldscapturetheflag") == 0)
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
				}
				if (self.gametype == "domination")
				{
					// Domination starts the timer and shows every slider in slidersdomin.
					self.startTimer();
					sliderIndex = 0;
					sliders = self.slidersdomin;
					sliderCount = sliders.Length;
					for (; sliderIndex < sliderCount; sliderIndex++)
					{
						sliders[sliderIndex].SetActive(true);
					}
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsdomination") == 0)
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
				}
				if (self.gametype == "mashup")
				{
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsmashup") == 0)
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)self.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)self.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
					// Mashup always counts lives: kill is cleared and the kill limit is set to
					// 100.
					self.kill = false;
					self.killcount = 100;
					// Unlike deathmatch, slow motion here also controls the rond parent and zoom
					// leaves it alone. Zoom 0 still forces occultwin off after the slow-motion
					// step.
					if (UnityEngine.PlayerPrefs.GetInt("slowmotionmashup") == 0)
					{
						self.rond.transform.parent.gameObject.SetActive(true);
						self.occultwin.SetActive(false);
					}
					else
					{
						self.rond.transform.parent.gameObject.SetActive(false);
						self.occultwin.SetActive(true);
					}
					if (UnityEngine.PlayerPrefs.GetInt("zoommashup") == 0)
					{
						self.occultwin.SetActive(false);
						self.newcam.SetActive(true);
					}
					else
					{
						self.newcam.SetActive(false);
					}
					// The domination sliders are shown only when the rolled sub-mode is domination
					// and are hidden for the other two.
					if (self.sousgametype == "domination")
					{
						shownSliderIndex = 0;
						shownSliders = self.slidersdomin;
						shownSliderCount = shownSliders.Length;
						for (; shownSliderIndex < shownSliderCount; shownSliderIndex++)
						{
							shownSliders[shownSliderIndex].SetActive(true);
						}
					}
					else
					{
						hiddenSliderIndex = 0;
						hiddenSliders = self.slidersdomin;
						hiddenSliderCount = hiddenSliders.Length;
						for (; hiddenSliderIndex < hiddenSliderCount; hiddenSliderIndex++)
						{
							hiddenSliders[hiddenSliderIndex].SetActive(false);
						}
					}
				}
				// The pools are filled once the mode's shield setting is on the fighter prefabs, so
				// every copy starts with it.
				self.StartCoroutine_Auto(self.restorereserve());
				// Each extra player's image is shown when either its human or its AI pref is 1.
				if (UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					self.player4image.SetActive(false);
				}
				else
				{
					self.player4image.SetActive(true);
				}
				if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player3AI") == 0)
				{
					self.player3image.SetActive(false);
				}
				else
				{
					self.player3image.SetActive(true);
				}
				// With neither player 3 nor player 4 in the match, players 1 and 2 use the
				// full-size images; otherwise they use the small ones.
				if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player3AI") == 0 && UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					self.player1image.SetActive(false);
					self.player2image.SetActive(false);
					self.player1imagefull.SetActive(true);
					self.player2imagefull.SetActive(true);
				}
				else
				{
					self.player1image.SetActive(true);
					self.player2image.SetActive(true);
					self.player1imagefull.SetActive(false);
					self.player2imagefull.SetActive(false);
				}
				// The three-player case overrides the step above. With player 3 in and player 4
				// out, player 1 gets the small image, player 2 the full one, and player 3 its
				// image.
				if ((UnityEngine.PlayerPrefs.GetInt("player3Human") == 1 || UnityEngine.PlayerPrefs.GetInt("player3AI") == 1) && UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					self.player1imagefull.SetActive(false);
					self.player2imagefull.SetActive(true);
					self.player1image.SetActive(true);
					self.player2image.SetActive(false);
					self.player3image.SetActive(true);
				}
				// The intro trigger follows the mode, or for mashup the rolled sub-mode:
				// deathmatch and capture the flag fire on rounda, and domination fires lmfdc on
				// dom and, in mashup, shows the sliders again.
				if (self.gametype != "mashup")
				{
					if (self.gametype != "domination")
					{
						if (self.gametype == "deathmatch")
						{
							((Animator)self.rounda.GetComponent(typeof(Animator))).SetTrigger("deathmatch");
						}
						else if (self.gametype == "capturetheflag")
						{
							((Animator)self.rounda.GetComponent(typeof(Animator))).SetTrigger("ctf");
						}
					}
					else
					{
						((Animator)self.dom.GetComponent(typeof(Animator))).SetTrigger("lmfdc");
					}
				}
				else if (self.sousgametype != "domination")
				{
					if (self.sousgametype == "deathmatch")
					{
						((Animator)self.rounda.GetComponent(typeof(Animator))).SetTrigger("deathmatch");
					}
					else if (self.sousgametype == "capturetheflag")
					{
						((Animator)self.rounda.GetComponent(typeof(Animator))).SetTrigger("ctf");
					}
				}
				else
				{
					((Animator)self.dom.GetComponent(typeof(Animator))).SetTrigger("lmfdc");
					introSliderIndex = 0;
					introSliders = self.slidersdomin;
					introSliderCount = introSliders.Length;
					for (; introSliderIndex < introSliderCount; introSliderIndex++)
					{
						introSliders[introSliderIndex].SetActive(true);
					}
				}
				// worldLevel stays null for any mode with no world object, for example campaign.
				// Campaign has already returned by this point.
				worldLevel = null;
				// Each mode finds its world object by exact name, and mashup finds it by its
				// sub-mode.
				if (self.gametype != "mashup")
				{
					if (self.gametype == "deathmatch")
					{
						worldLevel = UnityEngine.GameObject.Find("world deathmatch level");
					}
					if (self.gametype == "capturetheflag")
					{
						worldLevel = UnityEngine.GameObject.Find("world captureflag level");
					}
					if (self.gametype == "domination")
					{
						worldLevel = UnityEngine.GameObject.Find("world Domination level");
					}
				}
				else
				{
					if (self.sousgametype == "deathmatch")
					{
						worldLevel = UnityEngine.GameObject.Find("world deathmatch level");
					}
					if (self.sousgametype == "capturetheflag")
					{
						worldLevel = UnityEngine.GameObject.Find("world captureflag level");
					}
					if (self.sousgametype == "domination")
					{
						worldLevel = UnityEngine.GameObject.Find("world Domination level");
					}
				}
				// chosenworld selects one of the mlevels arrays. A value other than m1 to m6 or
				// random leaves choicedlevels as it was before this set-up.
				if (self.chosenworld == "m1")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m1;
				}
				if (self.chosenworld == "m2")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m2;
				}
				if (self.chosenworld == "m3")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m3;
				}
				if (self.chosenworld == "m4")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m4;
				}
				if (self.chosenworld == "m5")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m5;
				}
				if (self.chosenworld == "m6")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).m6;
				}
				if (self.chosenworld == "random")
				{
					self.choicedlevels = ((mlevels)worldLevel.GetComponent(typeof(mlevels))).rdm;
				}
				// Random.Range with int arguments excludes the upper bound, so a four-level array
				// gives i from 0 to 3. Every level in the array is then turned off, so only the
				// picked level stays active.
				self.i = UnityEngine.Random.Range(0, self.choicedlevels.Length);
				levelIndex = 0;
				levels = self.choicedlevels;
				levelCount = levels.Length;
				for (; levelIndex < levelCount; levelIndex++)
				{
					levels[levelIndex].SetActive(false);
				}
				self.choicedlevels[self.i].SetActive(true);
				// Waits until the end of this frame, after the level switch, before state 2 runs.
				return Yield(2, new UnityEngine.WaitForEndOfFrame());
			}

			/// <summary>
			/// This is the exit for every path. When am is set it restores the music to 0 dB: in
			/// versus it always does so and also sets countTime; in campaign it does so only off
			/// scene 1. It then moves the enumerator to state 1 and returns false so Unity ends the
			/// coroutine.
			/// </summary>
			private bool FinishSetup()
			{
				if (self.am)
				{
					if (self.gametype != "campaign")
					{
						self.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
						self.countTime = true;
					}
					else if (UnityEngine.Application.loadedLevel != 1)
					{
						self.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
					}
				}
				YieldDefault(1);
				return false;
			}
		}
	}

	/// <summary>
	/// Waits one second, calls startTimer once and ends; it keeps no count of its own.
	/// </summary>
	[System.Serializable]
	internal sealed class TimerCoroutine : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal gamechooser self;

		public TimerCoroutine(gamechooser self_)
		{
			self = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			return new TimerEnumerator(self);
		}

		[System.Serializable]
		internal sealed class TimerEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			internal gamechooser self;

			public TimerEnumerator(gamechooser self_)
			{
				self = self_;
			}

			/// <summary>
			/// The first call yields a one-second wait that moves to state 2; state 2 calls
			/// startTimer and moves to state 1, after which MoveNext returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					self.startTimer();
					YieldDefault(1);
					return false;
				default:
					return Yield(2, new UnityEngine.WaitForSeconds(1f));
				}
			}
		}
	}

	/// <summary>
	/// Runs between rounds: stops the clock and versus play, clears the round, loads the next map,
	/// and restarts play after a 2.2-second pause and then a further second.
	/// </summary>
	[System.Serializable]
	internal sealed class SwapMapCoroutine : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal gamechooser self;

		public SwapMapCoroutine(gamechooser self_)
		{
			self = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
		{
			return new SwapMapEnumerator(self);
		}

		[System.Serializable]
		internal sealed class SwapMapEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
		{
			internal GameObject lightObject;

			internal int rigidbodyIndex;

			internal GameObject[] rigidbodies;

			internal int rigidbodyCount;

			internal int swordIndex;

			internal GameObject[] thrownSwords;

			internal int swordCount;

			internal gamechooser self;

			public SwapMapEnumerator(gamechooser self_)
			{
				self = self_;
			}

			/// <summary>
			/// The first call does the teardown and yields 2.2 seconds into state 2; state 2
			/// respawns and yields one second into state 3; state 3 resumes play and moves to state
			/// 1, which ends the coroutine.
			/// </summary>
			public override bool MoveNext()
			{
				switch (base._state)
				{
				case 1:
					return false;
				case 2:
					// Respawns the players on the new map and resets currentTime to zero before
					// the clock restarts.
					self.StartCoroutine_Auto(self.spawnplayers());
					self.currentTime = 0;
					return Yield(3, new UnityEngine.WaitForSeconds(1f));
				case 3:
					// Versus play and time counting resume only here, one second after the
					// respawn.
					self.stopversus = false;
					self.countTime = true;
					YieldDefault(1);
					return false;
				default:
					// The clock and versus play are stopped before anything is destroyed, and the
					// swap animation is triggered.
					self.countTime = false;
					self.swapmapanim.SetTrigger("swap");
					self.stopversus = true;
					self.StartCoroutine_Auto(self.restorereserve());
					// The Unity bool check skips player slots that are empty or already destroyed.
					if (self.player1)
					{
						Destroy(self.player1);
					}
					if (self.player2)
					{
						Destroy(self.player2);
					}
					if (self.player3)
					{
						Destroy(self.player3);
					}
					if (self.player4)
					{
						Destroy(self.player4);
					}
					((counter)self.counter1.GetComponent(typeof(counter))).resetround = true;
					((counter)self.counter2.GetComponent(typeof(counter))).resetround = true;
					((counter)self.counter3.GetComponent(typeof(counter))).resetround = true;
					((counter)self.counter4.GetComponent(typeof(counter))).resetround = true;
					// Hides the shared health-bar parent and every bar; LevelSetupEnumerator state
					// 3 shows them again at the start of a match.
					self.healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer1.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer2.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer3.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer4.transform.parent.gameObject.SetActive(false);
					// Clears every player's kill and death tally for the new map.
					self.killcountplayer1 = 0;
					self.killcountplayer2 = 0;
					self.killcountplayer3 = 0;
					self.killcountplayer4 = 0;
					self.player1deathcount = 0;
					self.player2deathcount = 0;
					self.player3deathcount = 0;
					self.player4deathcount = 0;
					// Destroys every element of the array that LevelSetupEnumerator sized from the
					// DynamicRigidbodies pref; the array itself is kept at the same length.
					rigidbodyIndex = 0;
					rigidbodies = self.dynamicRigidbodies;
					rigidbodyCount = rigidbodies.Length;
					for (; rigidbodyIndex < rigidbodyCount; rigidbodyIndex++)
					{
						Destroy(rigidbodies[rigidbodyIndex]);
					}
					// Destroys each object listed in thrownepee; the array itself is kept as it
					// is.
					swordIndex = 0;
					thrownSwords = self.thrownepee;
					swordCount = thrownSwords.Length;
					for (; swordIndex < swordCount; swordIndex++)
					{
						Destroy(thrownSwords[swordIndex]);
					}
					// Sets intd1 to intd4 back to 1, d1 to d4 back to true and DominationPointNull
					// back to 0, then calls changemap for the next level.
					self.intd1 = 1;
					self.intd2 = 1;
					self.intd3 = 1;
					self.intd4 = 1;
					self.d1 = true;
					self.d2 = true;
					self.d3 = true;
					self.d4 = true;
					self.DominationPointNull = 0;
					self.changemap();
					// GameObject.Find sees the light only while it is active; the light is turned
					// off here for the pause.
					lightObject = UnityEngine.GameObject.Find("2DLight");
					if (lightObject)
					{
						lightObject.SetActive(false);
					}
					// This is the same 2.2-second pause that LevelSetupEnumerator uses before it
					// spawns players.
					return Yield(2, new UnityEngine.WaitForSeconds(2.2f));
				}
			}
		}
	}

	/// <summary>
	/// Generator shell around the awards step; its enumerator only launches showawards.
	/// </summary>
	[System.Serializable]
	internal sealed class AwardsCoroutine : Boo.Lang.GenericGenerator<object>
	{
		internal gamechooser self;

		public AwardsCoroutine(gamechooser self_)
		{
			self = self_;
		}

		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new AwardsEnumerator(self);
		}

		[System.Serializable]
		internal sealed class AwardsEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int fewestDeaths;

			internal int mostKills;

			internal int mostSwords;

			internal int mostDamage;

			internal int mostHealing;

			internal int deathsBadgeX1;

			internal Vector3 deathsBadgePosition1;

			internal int deathsBadgeX2;

			internal Vector3 deathsBadgePosition2;

			internal int deathsBadgeX3;

			internal Vector3 deathsBadgePosition3;

			internal int deathsBadgeX4;

			internal Vector3 deathsBadgePosition4;

			internal int killsBadgeX1;

			internal Vector3 killsBadgePosition1;

			internal int killsBadgeX2;

			internal Vector3 killsBadgePosition2;

			internal int killsBadgeX3;

			internal Vector3 killsBadgePosition3;

			internal int killsBadgeX4;

			internal Vector3 killsBadgePosition4;

			internal int swordsBadgeX1;

			internal Vector3 swordsBadgePosition1;

			internal int swordsBadgeX2;

			internal Vector3 swordsBadgePosition2;

			internal int swordsBadgeX3;

			internal Vector3 swordsBadgePosition3;

			internal int swordsBadgeX4;

			internal Vector3 swordsBadgePosition4;

			internal int damageBadgeX1;

			internal Vector3 damageBadgePosition1;

			internal int damageBadgeX2;

			internal Vector3 damageBadgePosition2;

			internal int damageBadgeX3;

			internal Vector3 damageBadgePosition3;

			internal int damageBadgeX4;

			internal Vector3 damageBadgePosition4;

			internal int healingBadgeX1;

			internal Vector3 healingBadgePosition1;

			internal int healingBadgeX2;

			internal Vector3 healingBadgePosition2;

			internal int healingBadgeX3;

			internal Vector3 healingBadgePosition3;

			internal int healingBadgeX4;

			internal Vector3 healingBadgePosition4;

			internal gamechooser self;

			public AwardsEnumerator(gamechooser self_)
			{
				self = self_;
			}

			/// <summary>
			/// AwardsCoroutine is the generator form of the awards step, which the game runs as
			/// showawards (started by endround); nothing creates AwardsCoroutine, so this runs that
			/// step once and ends.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				default:
					// showawards runs as a separate coroutine. This enumerator yields nothing and
					// returns false at once, so anything that waits on AwardsCoroutine does not
					// wait for the awards.
					self.StartCoroutine_Auto(self.showawards());
					YieldDefault(1);
					return false;
				}
			}
		}
	}
}
