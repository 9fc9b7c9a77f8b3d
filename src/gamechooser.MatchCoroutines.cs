using UnityEngine;

public partial class gamechooser : UnityEngine.MonoBehaviour
{
	[System.Serializable]
	internal sealed partial class ip : Boo.Lang.GenericGenerator<UnityEngine.YieldInstruction>
	{
		internal gamechooser aca;

		public ip(gamechooser self_)
		{
			aca = self_;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.YieldInstruction> GetEnumerator()
		{
			return new iq(aca);
		}

		[System.Serializable]
		internal sealed partial class iq : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.YieldInstruction>, System.Collections.IEnumerator
		{
			internal GameObject[] acb;

			internal int acc;

			internal GameObject ach;

			internal GameObject acj;

			internal int ack;

			internal GameObject[] acl;

			internal int acm;

			internal int acn;

			internal GameObject[] aco;

			internal int acp;

			internal int acq;

			internal GameObject[] acr;

			internal int acs;

			internal int act;

			internal GameObject[] acu;

			internal int acv;

			internal int acw;

			internal GameObject[] acx;

			internal int acy;

			internal gamechooser acz;

			public iq(gamechooser self_)
			{
				acz = self_;
			}

			/// <summary>
			/// Boo generator state machine: the first call runs setup and picks the level. State 2
			/// runs after a frame and hides the light. State 3 runs 2.2 seconds later and spawns
			/// the players and the flag.
			/// </summary>
			public override bool MoveNext()
			{
				switch (base._state)
				{
				case 1:
					return false;
				case 2:
					// Find runs a second time to store the light, so that it can be shown again
					// once the players are spawned.
					if (UnityEngine.GameObject.Find("2DLight"))
					{
						acj = UnityEngine.GameObject.Find("2DLight");
						acj.SetActive(false);
					}
					return Yield(3, new UnityEngine.WaitForSeconds(2.2f));
				case 3:
					// The flag spawns when either the mode or the mashup sub-mode is capture the
					// flag.
					if (acz.gametype == "capturetheflag" || acz.sousgametype == "capturetheflag")
					{
						acz.spawnflag();
					}
					acz.StartCoroutine_Auto(acz.spawnplayers());
					if (acj)
					{
						acj.SetActive(true);
					}
					// The outer panel is enabled before the player 1 bar. Bars 3 and 4 are shown
					// only when those players exist.
					acz.healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
					acz.healthbarplayer1.transform.parent.gameObject.SetActive(true);
					acz.healthbarplayer2.transform.parent.gameObject.SetActive(true);
					if (acz.player3 != null)
					{
						acz.healthbarplayer3.transform.parent.gameObject.SetActive(true);
					}
					if (acz.player4 != null)
					{
						acz.healthbarplayer4.transform.parent.gameObject.SetActive(true);
					}
					acz.check();
					return FinishSetup();
				}
				if (acz.am)
				{
					acz.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", -80f);
				}
				if (UnityEngine.Application.loadedLevel != 0)
				{
					acz.loadingeffect.gameObject.SetActive(false);
				}
				acz.y2 = UnityEngine.PlayerPrefs.GetInt("DynamicRigidbodies");
				// The array has one slot more than the stored count. A count of 0 still gives a
				// one-slot array, and a missing key reads as 0.
				acb = (acz.dynamicRigidbodies = new GameObject[acz.y2 + 1]);
				acz.wait = false;
				// The versus settings are read when the level loads, after the set-up menu (scene 2)
				// has chosen the mode and written them.
				if (UnityEngine.Application.loadedLevel == 1 && acz.gametype != "campaign")
				{
					acz.deathnum = 0;
					acz.timeFought = 0;
					acz.killcount = UnityEngine.PlayerPrefs.GetInt("numberofkillperrounddeathmatch");
					acz.DominationTarget = UnityEngine.PlayerPrefs.GetInt("numberofpointspergame");
					acz.swapmapdominationTime = UnityEngine.PlayerPrefs.GetInt("timeperround");
					acz.deathcount = UnityEngine.PlayerPrefs.GetInt("numberoflivesperrounddeathmatch");
					if (acz.gametype == "mashup")
					{
						acz.DominationTarget = UnityEngine.PlayerPrefs.GetInt("numberofpointspergamemashup");
						acz.deathcount = UnityEngine.PlayerPrefs.GetInt("numberoflivesperroundmashup");
						// A kill target of 1000 keeps kills from ending a mashup round. Rounds end
						// on lives or points instead.
						acz.killcount = 1000;
						// Range with int arguments excludes the upper bound, so acc is 0, 1 or 2.
						// A third player forces deathmatch in place of capture the flag.
						acc = UnityEngine.Random.Range(0, 3);
						if (acc == 0)
						{
							acz.sousgametype = "deathmatch";
						}
						if (acc == 1)
						{
							if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 1 || UnityEngine.PlayerPrefs.GetInt("player3AI") == 1)
							{
								acz.sousgametype = "deathmatch";
							}
							else
							{
								acz.sousgametype = "capturetheflag";
							}
						}
						if (acc == 2)
						{
							acz.sousgametype = "domination";
						}
					}
					// roundcount is 0 before the first match and 1 after reset() for a rematch, so
					// every match reads its round total (the mode may have changed in the menu). It
					// is then set to 1, and the total from prefs is kept in initialroundcount. A
					// gametype that matches none of the three branches leaves the total at 0.
					if (acz.roundcount <= 1)
					{
						if (acz.gametype == "deathmatch")
						{
							acz.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundsdeathmatch");
						}
						if (acz.gametype == "capturetheflag")
						{
							acz.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundscapturetheflag");
						}
						if (acz.gametype == "mashup")
						{
							acz.roundcount = UnityEngine.PlayerPrefs.GetInt("numberofroundsmashup");
						}
						acz.initialroundcount = acz.roundcount;
						acz.roundcount = 1;
					}
				}
				// Only scene 1 continues past here. Any other scene hides the health bars, unless
				// it is scene 0, and then goes straight to the final audio step.
				if (UnityEngine.Application.loadedLevel != 1)
				{
					if (UnityEngine.Application.loadedLevel != 0)
					{
						acz.healthbarplayer1.transform.parent.gameObject.SetActive(false);
						acz.healthbarplayer2.transform.parent.gameObject.SetActive(false);
						acz.healthbarplayer3.transform.parent.gameObject.SetActive(false);
						acz.healthbarplayer4.transform.parent.gameObject.SetActive(false);
					}
					return FinishSetup();
				}
				// Campaign skips the versus setup. stopversus is set before the campaign coroutine
				// starts.
				if (acz.gametype == "campaign")
				{
					acz.StartCoroutine_Auto(acz.restorereserve());
					acz.stopversus = true;
					acz.StartCoroutine_Auto(acz.campaign());
					acz.check();
					return FinishSetup();
				}
				// For modes without lives or kill limits, both limits are set so high that neither
				// is reached.
				if (acz.gametype != "deathmatch" && acz.gametype != "mashup")
				{
					acz.deathcount = 1000;
					acz.killcount = 1000;
				}
				if (acz.gametype == "deathmatch")
				{
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsdeathmatch") == 0)
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
					// Only one limit counts at a time. The other is raised to 100 so it does not
					// end the round first.
					if (UnityEngine.PlayerPrefs.GetInt("countdeathmatchmode") == 1)
					{
						acz.kill = true;
						acz.deathcount = 100;
					}
					else
					{
						acz.kill = false;
						acz.killcount = 100;
					}
					if (UnityEngine.PlayerPrefs.GetInt("slowmotiondeathmatch") == 0)
					{
						acz.occultwin.SetActive(false);
					}
					else
					{
						acz.occultwin.SetActive(true);
					}
					// Zoom off turns occultwin off again, which overrides the slow-motion setting
					// just applied. Keep this order if both flags change.
					if (UnityEngine.PlayerPrefs.GetInt("zoomdeathmatch") == 0)
					{
						acz.occultwin.SetActive(false);
						acz.rond.transform.parent.gameObject.SetActive(true);
						acz.newcam.SetActive(true);
					}
					else
					{
						acz.newcam.SetActive(false);
						acz.rond.transform.parent.gameObject.SetActive(false);
					}
				}
				if (acz.gametype == "capturetheflag")
				{
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldscapturetheflag") == 0)
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
				}
				if (acz.gametype == "domination")
				{
					acz.startTimer();
					ack = 0;
					acl = acz.slidersdomin;
					acm = acl.Length;
					for (; ack < acm; ack++)
					{
						acl[ack].SetActive(true);
					}
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsdomination") == 0)
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
				}
				if (acz.gametype == "mashup")
				{
					if (UnityEngine.PlayerPrefs.GetInt("startwithshieldsmashup") == 0)
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(false);
					}
					else
					{
						((movingplayer)acz.player.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
						((movingplayer)acz.playerAI.GetComponent(typeof(movingplayer))).shieldg.SetActive(true);
					}
					acz.kill = false;
					acz.killcount = 100;
					// Mashup sets the rond parent from the slow-motion flag, while deathmatch sets
					// it from the zoom flag.
					if (UnityEngine.PlayerPrefs.GetInt("slowmotionmashup") == 0)
					{
						acz.rond.transform.parent.gameObject.SetActive(true);
						acz.occultwin.SetActive(false);
					}
					else
					{
						acz.rond.transform.parent.gameObject.SetActive(false);
						acz.occultwin.SetActive(true);
					}
					// As in deathmatch, zoom off turns occultwin off after the slow-motion step.
					if (UnityEngine.PlayerPrefs.GetInt("zoommashup") == 0)
					{
						acz.occultwin.SetActive(false);
						acz.newcam.SetActive(true);
					}
					else
					{
						acz.newcam.SetActive(false);
					}
					if (acz.sousgametype == "domination")
					{
						acn = 0;
						aco = acz.slidersdomin;
						acp = aco.Length;
						for (; acn < acp; acn++)
						{
							aco[acn].SetActive(true);
						}
					}
					else
					{
						acq = 0;
						acr = acz.slidersdomin;
						acs = acr.Length;
						for (; acq < acs; acq++)
						{
							acr[acq].SetActive(false);
						}
					}
				}
				// The pools are filled once the mode's shield setting is on the fighter prefabs, so
				// every copy starts with it.
				acz.StartCoroutine_Auto(acz.restorereserve());
				if (UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					acz.player4image.SetActive(false);
				}
				else
				{
					acz.player4image.SetActive(true);
				}
				if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player3AI") == 0)
				{
					acz.player3image.SetActive(false);
				}
				else
				{
					acz.player3image.SetActive(true);
				}
				// With only two players, the full-width panels for players 1 and 2 replace the
				// small ones.
				if (UnityEngine.PlayerPrefs.GetInt("player3Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player3AI") == 0 && UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					acz.player1image.SetActive(false);
					acz.player2image.SetActive(false);
					acz.player1imagefull.SetActive(true);
					acz.player2imagefull.SetActive(true);
				}
				else
				{
					acz.player1image.SetActive(true);
					acz.player2image.SetActive(true);
					acz.player1imagefull.SetActive(false);
					acz.player2imagefull.SetActive(false);
				}
				// Three players: player 1 keeps a small panel and player 2 gets the full one. This
				// block runs after the two above and overrides what they set.
				if ((UnityEngine.PlayerPrefs.GetInt("player3Human") == 1 || UnityEngine.PlayerPrefs.GetInt("player3AI") == 1) && UnityEngine.PlayerPrefs.GetInt("player4Human") == 0 && UnityEngine.PlayerPrefs.GetInt("player4AI") == 0)
				{
					acz.player1imagefull.SetActive(false);
					acz.player2imagefull.SetActive(true);
					acz.player1image.SetActive(true);
					acz.player2image.SetActive(false);
					acz.player3image.SetActive(true);
				}
				// The intro animation follows the sub-mode in mashup and the gametype otherwise.
				// The domination sliders are shown again here for mashup domination.
				if (acz.gametype != "mashup")
				{
					if (acz.gametype != "domination")
					{
						if (acz.gametype == "deathmatch")
						{
							((Animator)acz.rounda.GetComponent(typeof(Animator))).SetTrigger("deathmatch");
						}
						else if (acz.gametype == "capturetheflag")
						{
							((Animator)acz.rounda.GetComponent(typeof(Animator))).SetTrigger("ctf");
						}
					}
					else
					{
						((Animator)acz.dom.GetComponent(typeof(Animator))).SetTrigger("lmfdc");
					}
				}
				else if (acz.sousgametype != "domination")
				{
					if (acz.sousgametype == "deathmatch")
					{
						((Animator)acz.rounda.GetComponent(typeof(Animator))).SetTrigger("deathmatch");
					}
					else if (acz.sousgametype == "capturetheflag")
					{
						((Animator)acz.rounda.GetComponent(typeof(Animator))).SetTrigger("ctf");
					}
				}
				else
				{
					((Animator)acz.dom.GetComponent(typeof(Animator))).SetTrigger("lmfdc");
					act = 0;
					acu = acz.slidersdomin;
					acv = acu.Length;
					for (; act < acv; act++)
					{
						acu[act].SetActive(true);
					}
				}
				// ach stays null for any mode with no world object, for example campaign. Campaign
				// has already returned by this point.
				ach = null;
				if (acz.gametype != "mashup")
				{
					if (acz.gametype == "deathmatch")
					{
						ach = UnityEngine.GameObject.Find("world deathmatch level");
					}
					if (acz.gametype == "capturetheflag")
					{
						ach = UnityEngine.GameObject.Find("world captureflag level");
					}
					if (acz.gametype == "domination")
					{
						ach = UnityEngine.GameObject.Find("world Domination level");
					}
				}
				else
				{
					if (acz.sousgametype == "deathmatch")
					{
						ach = UnityEngine.GameObject.Find("world deathmatch level");
					}
					if (acz.sousgametype == "capturetheflag")
					{
						ach = UnityEngine.GameObject.Find("world captureflag level");
					}
					if (acz.sousgametype == "domination")
					{
						ach = UnityEngine.GameObject.Find("world Domination level");
					}
				}
				// chosenworld must be m1 to m6 or "random". Any other value keeps the previous
				// choicedlevels, which may be null.
				if (acz.chosenworld == "m1")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m1;
				}
				if (acz.chosenworld == "m2")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m2;
				}
				if (acz.chosenworld == "m3")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m3;
				}
				if (acz.chosenworld == "m4")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m4;
				}
				if (acz.chosenworld == "m5")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m5;
				}
				if (acz.chosenworld == "m6")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).m6;
				}
				if (acz.chosenworld == "random")
				{
					acz.choicedlevels = ((mlevels)ach.GetComponent(typeof(mlevels))).rdm;
				}
				// Random.Range with int arguments excludes Length, so i is a valid index. An empty
				// array makes it 0, and the indexing below then throws.
				acz.i = UnityEngine.Random.Range(0, acz.choicedlevels.Length);
				acw = 0;
				acx = acz.choicedlevels;
				acy = acx.Length;
				// All levels are hidden first so that only the picked one stays active.
				for (; acw < acy; acw++)
				{
					acx[acw].SetActive(false);
				}
				acz.choicedlevels[acz.i].SetActive(true);
				// Waiting for the end of the frame lets the level activation settle before the
				// light is found and hidden.
				return Yield(2, new UnityEngine.WaitForEndOfFrame());
			}

			/// <summary>
			/// Music comes back up from the -80 set at start. Only non-campaign matches start
			/// counting time. Campaign restores the volume only outside scene 1.
			/// </summary>
			private bool FinishSetup()
			{
				if (acz.am)
				{
					if (acz.gametype != "campaign")
					{
						acz.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
						acz.countTime = true;
					}
					else if (UnityEngine.Application.loadedLevel != 1)
					{
						acz.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
					}
				}
				// State 1 makes any later MoveNext return false, which ends the coroutine.
				YieldDefault(1);
				return false;
			}
		}
	}

	[System.Serializable]
	internal sealed class ir : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal gamechooser self;

		public ir(gamechooser self_)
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
			/// Waits one second, then restarts the timer, then ends.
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

	[System.Serializable]
	internal sealed class iu : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
	{
		internal gamechooser self;

		public iu(gamechooser self_)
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
			/// Map swap: stop the clock, clear players, counters, scores, rigidbodies and thrown
			/// swords, change the map, and hide the light. 2.2 seconds later players spawn. One
			/// second after that the match resumes.
			/// </summary>
			public override bool MoveNext()
			{
				switch (base._state)
				{
				case 1:
					return false;
				case 2:
					self.StartCoroutine_Auto(self.spawnplayers());
					// currentTime resets while countTime is still false. Counting starts again
					// only in state 3.
					self.currentTime = 0;
					return Yield(3, new UnityEngine.WaitForSeconds(1f));
				case 3:
					self.stopversus = false;
					self.countTime = true;
					YieldDefault(1);
					return false;
				default:
					// Time is stopped and versus is paused before players are destroyed. Code that
					// reads players between these steps sees them gone.
					self.countTime = false;
					self.swapmapanim.SetTrigger("swap");
					self.stopversus = true;
					self.StartCoroutine_Auto(self.restorereserve());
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
					self.healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer1.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer2.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer3.transform.parent.gameObject.SetActive(false);
					self.healthbarplayer4.transform.parent.gameObject.SetActive(false);
					self.killcountplayer1 = 0;
					self.killcountplayer2 = 0;
					self.killcountplayer3 = 0;
					self.killcountplayer4 = 0;
					self.player1deathcount = 0;
					self.player2deathcount = 0;
					self.player3deathcount = 0;
					self.player4deathcount = 0;
					rigidbodyIndex = 0;
					rigidbodies = self.dynamicRigidbodies;
					rigidbodyCount = rigidbodies.Length;
					// Every slot is destroyed. Slots that were never filled are null.
					for (; rigidbodyIndex < rigidbodyCount; rigidbodyIndex++)
					{
						Destroy(rigidbodies[rigidbodyIndex]);
					}
					swordIndex = 0;
					thrownSwords = self.thrownepee;
					swordCount = thrownSwords.Length;
					for (; swordIndex < swordCount; swordIndex++)
					{
						Destroy(thrownSwords[swordIndex]);
					}
					// Domination state is reset to its starting values so that points do not carry
					// over to the new map.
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
					lightObject = UnityEngine.GameObject.Find("2DLight");
					if (lightObject)
					{
						lightObject.SetActive(false);
					}
					return Yield(2, new UnityEngine.WaitForSeconds(2.2f));
				}
			}
		}
	}

	[System.Serializable]
	internal sealed partial class iw : Boo.Lang.GenericGenerator<object>
	{
		internal gamechooser ado;

		public iw(gamechooser self_)
		{
			ado = self_;
		}

		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ix(ado);
		}

		[System.Serializable]
		internal sealed partial class ix : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int adp;

			internal int adq;

			internal int adr;

			internal int ads;

			internal int adt;

			internal int adu;

			internal Vector3 adv;

			internal int adw;

			internal Vector3 adx;

			internal int ady;

			internal Vector3 adz;

			internal int aea;

			internal Vector3 aeb;

			internal int aec;

			internal Vector3 aed;

			internal int aee;

			internal Vector3 aef;

			internal int aeg;

			internal Vector3 aeh;

			internal int aei;

			internal Vector3 aej;

			internal int aek;

			internal Vector3 ael;

			internal int aem;

			internal Vector3 aen;

			internal int aeo;

			internal Vector3 aep;

			internal int aeq;

			internal Vector3 aer;

			internal int aes;

			internal Vector3 aet;

			internal int aeu;

			internal Vector3 aev;

			internal int aew;

			internal Vector3 aex;

			internal int aey;

			internal Vector3 aez;

			internal int afa;

			internal Vector3 afb;

			internal int afc;

			internal Vector3 afd;

			internal int afe;

			internal Vector3 aff;

			internal int afg;

			internal Vector3 afh;

			internal gamechooser afi;

			public ix(gamechooser self_)
			{
				afi = self_;
			}

			/// <summary>
			/// iw is the generator form of the awards step, which the game runs as showawards (started
			/// by endround); nothing creates iw, so this runs that step once and ends.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				default:
					afi.StartCoroutine_Auto(afi.showawards());
					YieldDefault(1);
					return false;
				}
			}
		}
	}
}
