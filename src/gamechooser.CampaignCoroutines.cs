/*
 * Nested generator classes run the gamechooser's round and campaign flow as Unity coroutines.
 * RespawnPlayersCoroutine rebuilds up to four fighters with their input ids and health bars for a
 * new round. StartCampaignLevelCoroutine opens the chosen world's level and spawns one or two
 * campaign players. FinishLevelCoroutine waits for the end portal and the perk choice, then starts
 * NextLevelCoroutine, endcampaign or gameOver. Each outer class stores the gamechooser and hands
 * out a fresh enumerator whose MoveNext switches on _state: Yield(n, wait) resumes at case n after
 * the wait, and YieldDefault(1) followed by return false ends the run, after which case 1 returns
 * false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class gamechooser : MonoBehaviour
{
	/// <summary>
	/// Round-start generator: it may wait several frames for a current camera, then does all its
	/// work in one MoveNext call and ends.
	/// </summary>
	[Serializable]
	internal sealed class RespawnPlayersCoroutine : Boo.Lang.GenericGenerator<WaitForEndOfFrame>
	{
		internal gamechooser chooser;

		public RespawnPlayersCoroutine(gamechooser self_)
		{
			chooser = self_;
		}

		public override IEnumerator<WaitForEndOfFrame> GetEnumerator()
		{
			return new RespawnPlayersEnumerator(chooser);
		}

		[Serializable]
		internal sealed class RespawnPlayersEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForEndOfFrame>, IEnumerator
		{
			/// <summary>
			/// Inactive copy of the current camera, parented under chooser.newcam and stored as
			/// chooser.newcamchild.
			/// </summary>
			internal GameObject newCamera;

			/// <summary>
			/// Root of the AI fighter for slot 2: its child 0 is switched on and its child 1
			/// becomes player2. aiPlayer3 and aiPlayer4 do the same for slots 3 and 4.
			/// </summary>
			internal GameObject aiPlayer2;

			internal GameObject aiPlayer3;

			internal GameObject aiPlayer4;

			/// <summary>
			/// Set to -1 together with scale2.x; scaleX4 does the same with scale4.
			/// </summary>
			internal int scaleX2;

			internal Vector3 scale2;

			internal int scaleX4;

			internal Vector3 scale4;

			internal gamechooser chooser;

			public RespawnPlayersEnumerator(gamechooser self_)
			{
				chooser = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				default:
					// Yield(2) comes back to this default branch, so the camera test repeats once
					// per frame until Camera.current is set.
					if (Camera.current == null)
					{
						return Yield(2, new WaitForEndOfFrame());
					}
					chooser.actualCam = Camera.current.gameObject;
					// The copy gets the camera's position but identity rotation.
					newCamera = (GameObject)Instantiate(chooser.actualCam, chooser.actualCam.transform.position, Quaternion.identity);
					newCamera.SetActive(false);
					newCamera.name = "newcam";
					newCamera.transform.parent = chooser.newcam.transform;
					// The previous copy is destroyed before the field is pointed at the new one,
					// so the old copy's reference is not lost.
					Destroy(chooser.newcamchild.gameObject);
					chooser.newcamchild = newCamera;
					// StartCoroutine runs restorereserve up to its first yield before the next
					// line executes.
					chooser.StartCoroutine_Auto(chooser.restorereserve());
					// Unity defers Destroy until after the current frame's update, so these
					// references are simply replaced below.
					if (chooser.player1 != null)
					{
						Destroy(chooser.player1);
					}
					if (chooser.player2 != null)
					{
						Destroy(chooser.player2);
					}
					if (chooser.player3 != null)
					{
						Destroy(chooser.player3);
					}
					if (chooser.player4 != null)
					{
						Destroy(chooser.player4);
					}
					// Each named spawn point must exist in the scene, or .transform on the null
					// result throws and the round is not built.
					chooser.spawn1 = GameObject.Find("spawnpointplayer1").transform.position;
					chooser.spawn2 = GameObject.Find("spawnpointplayer2").transform.position;
					chooser.spawn3 = GameObject.Find("spawnpointplayer3").transform.position;
					chooser.spawn4 = GameObject.Find("spawnpointplayer4").transform.position;
					// The rdmspawn values start equal to the fixed spawn points.
					chooser.rdmspawn1 = chooser.spawn1;
					chooser.rdmspawn2 = chooser.spawn2;
					chooser.rdmspawn3 = chooser.spawn3;
					chooser.rdmspawn4 = chooser.spawn4;
					chooser.spawnsfx.Play();
					// Player 1 is always human and always taken as child 0 of reservePlayer; every
					// later human slot also takes child 0, so detaching each one before the next
					// take is what moves the pool forward. An empty pool gives a new fighter.
					chooser.player1 = chooser.reservePlayer.childCount > 0 ? chooser.reservePlayer.GetChild(0).gameObject : (GameObject)Instantiate(chooser.player, chooser.spawn1, Quaternion.identity);
					chooser.player1.transform.parent = null;
					chooser.player1.transform.position = chooser.spawn1;
					chooser.instantiatedPlayers[0] = chooser.player1;
					// Pref value 0 draws ids from 4–7 and any other value from 0–3. With prefs of
					// 0 or 1, every later slot takes the lowest id in its range that an earlier
					// slot has not used.
					if (PlayerPrefs.GetInt("player1controller") == 0)
					{
						((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).playerId = 4;
					}
					else
					{
						((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).playerId = 0;
					}
					chooser.player1.transform.parent = null;
					((healthbar)chooser.healthbarplayer1.GetComponent(typeof(healthbar))).player = chooser.player1;
					chooser.particlep1.transform.position = chooser.player1.transform.position;
					chooser.particlep1.Play();
					// The comparison is strict, so a tie for the lead gives nobody the flag. For
					// example, with rounds 2,2,1,0 neither player1 nor player2 is marked winning.
					if (chooser.roundwonplayer1 > chooser.roundwonplayer2 && chooser.roundwonplayer1 > chooser.roundwonplayer3 && chooser.roundwonplayer1 > chooser.roundwonplayer4)
					{
						((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).winning = true;
					}
					// idplayers keeps each slot's final id at the slot's own index.
					chooser.idplayers[0] = ((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).playerId;
					chooser.player1.SetActive(true);
					if (PlayerPrefs.GetInt("player2Human") == 1)
					{
						chooser.player2 = chooser.reservePlayer.childCount > 0 ? chooser.reservePlayer.GetChild(0).gameObject : (GameObject)Instantiate(chooser.player, chooser.spawn2, Quaternion.identity);
						chooser.player2.transform.parent = null;
						chooser.player2.transform.position = chooser.spawn2;
					}
					// This test runs after the human test, so if both prefs are 1, player2 ends up
					// as the AI body.
					if (PlayerPrefs.GetInt("player2AI") == 1)
					{
						// A new AI is created at the prefab's own position. Only its child 1, the
						// body, is then moved to spawn2.
						aiPlayer2 = chooser.reserveAi.childCount > 0 ? chooser.reserveAi.GetChild(0).gameObject : (GameObject)Instantiate(chooser.AI, chooser.AI.transform.position, Quaternion.identity);
						aiPlayer2.transform.parent = null;
						aiPlayer2.transform.GetChild(0).gameObject.SetActive(true);
						chooser.player2 = aiPlayer2.transform.GetChild(1).gameObject;
						chooser.player2.transform.position = chooser.spawn2;
					}
					// player2 is dereferenced from here on with no null test.
					chooser.instantiatedPlayers[1] = chooser.player2;
					((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 1;
					// For example, with player1controller 1 (id 0) and player2controller 0,
					// player2 gets 5 and then 4. With both prefs 0 it keeps 5. With both prefs 1,
					// neither branch changes the 1 set just above.
					if (PlayerPrefs.GetInt("player2controller") == 0)
					{
						((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 5;
						if (PlayerPrefs.GetInt("player1controller") == 1)
						{
							((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 4;
						}
					}
					else if (PlayerPrefs.GetInt("player1controller") == 0)
					{
						((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 0;
					}
					((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).tagbody = "player2";
					// In team mode player2 is tagged "player1", and player3 and player4 are both
					// tagged "player2", so slots 1–2 and 3–4 share a tag.
					if (chooser.team)
					{
						((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).tagbody = "player1";
					}
					chooser.player2.transform.parent = null;
					// localScale.x is set to -1, mirroring the animation object of slots 2 and 4.
					scale2 = ((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).animobject.transform.localScale;
					scale2.x = scaleX2 = -1;
					((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).animobject.transform.localScale = scale2;
					((healthbar)chooser.healthbarplayer2.GetComponent(typeof(healthbar))).player = chooser.player2;
					chooser.particlep2.transform.position = chooser.player2.transform.position;
					chooser.particlep2.Play();
					if (chooser.roundwonplayer2 > chooser.roundwonplayer1 && chooser.roundwonplayer2 > chooser.roundwonplayer3 && chooser.roundwonplayer2 > chooser.roundwonplayer4)
					{
						((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).winning = true;
					}
					chooser.idplayers[1] = ((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId;
					chooser.player2.SetActive(true);
					if (PlayerPrefs.GetInt("player3Human") == 1)
					{
						chooser.player3 = chooser.reservePlayer.childCount > 0 ? chooser.reservePlayer.GetChild(0).gameObject : (GameObject)Instantiate(chooser.player, chooser.spawn3, Quaternion.identity);
						chooser.player3.transform.parent = null;
						chooser.player3.transform.position = chooser.spawn3;
					}
					if (PlayerPrefs.GetInt("player3AI") == 1)
					{
						aiPlayer3 = chooser.reserveAi.childCount > 0 ? chooser.reserveAi.GetChild(0).gameObject : (GameObject)Instantiate(chooser.AI, chooser.AI.transform.position, Quaternion.identity);
						aiPlayer3.transform.parent = null;
						aiPlayer3.transform.GetChild(0).gameObject.SetActive(true);
						chooser.player3 = aiPlayer3.transform.GetChild(1).gameObject;
						chooser.player3.transform.position = chooser.spawn3;
					}
					// If neither pref is set, player3 keeps its earlier value, and this null test
					// decides whether slot 3 counts as filled (d3 false when empty).
					if (chooser.player3 == null)
					{
						chooser.d3 = false;
					}
					if (chooser.player3 != null)
					{
						chooser.instantiatedPlayers[2] = chooser.player3;
						((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 2;
						// Trace with prefs 1,0 for players 1–2 (ids 0 and 4) and 0 for player3: 6,
						// then 5 because player2 holds 4. The second test does not apply, so
						// player3 gets 5.
						if (PlayerPrefs.GetInt("player3controller") == 0)
						{
							((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 6;
							if (((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId == 4)
							{
								((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 5;
							}
							if (PlayerPrefs.GetInt("player2controller") == 1)
							{
								((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 5;
								if (PlayerPrefs.GetInt("player1controller") == 1)
								{
									((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 4;
								}
							}
						}
						else
						{
							// Trace with prefs 0,1 (ids 4 and 0) and 1 for player3: 2, then 1
							// because player2 holds 0. player2controller is not 0, so player3 gets
							// 1.
							if (((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId == 0)
							{
								((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 1;
							}
							if (PlayerPrefs.GetInt("player2controller") == 0)
							{
								((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 1;
								if (PlayerPrefs.GetInt("player1controller") == 0)
								{
									((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId = 0;
								}
							}
						}
						((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).tagbody = "player3";
						if (chooser.team)
						{
							((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).tagbody = "player2";
						}
						chooser.player3.transform.parent = null;
						((healthbar)chooser.healthbarplayer3.GetComponent(typeof(healthbar))).player = chooser.player3;
						chooser.particlep3.transform.position = chooser.player3.transform.position;
						chooser.particlep3.Play();
						if (chooser.roundwonplayer3 > chooser.roundwonplayer2 && chooser.roundwonplayer3 > chooser.roundwonplayer1 && chooser.roundwonplayer3 > chooser.roundwonplayer4)
						{
							((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).winning = true;
						}
						chooser.idplayers[2] = ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId;
						chooser.player3.SetActive(true);
					}
					if (PlayerPrefs.GetInt("player4Human") == 1)
					{
						chooser.player4 = chooser.reservePlayer.childCount > 0 ? chooser.reservePlayer.GetChild(0).gameObject : (GameObject)Instantiate(chooser.player, chooser.spawn4, Quaternion.identity);
						chooser.player4.transform.parent = null;
						chooser.player4.transform.position = chooser.spawn4;
					}
					if (PlayerPrefs.GetInt("player4AI") == 1)
					{
						aiPlayer4 = chooser.reserveAi.childCount > 0 ? chooser.reserveAi.GetChild(0).gameObject : (GameObject)Instantiate(chooser.AI, chooser.AI.transform.position, Quaternion.identity);
						aiPlayer4.transform.parent = null;
						aiPlayer4.transform.GetChild(0).gameObject.SetActive(true);
						chooser.player4 = aiPlayer4.transform.GetChild(1).gameObject;
						chooser.player4.transform.position = chooser.spawn4;
					}
					if (chooser.player4 == null)
					{
						chooser.d4 = false;
					}
					if (chooser.player4 != null)
					{
						// instantiatedPlayers stays packed: with no player3, player4 fills index
						// 2. idplayers still uses index 3 for player4.
						if (chooser.player3 != null)
						{
							chooser.instantiatedPlayers[3] = chooser.player4;
						}
						else
						{
							chooser.instantiatedPlayers[2] = chooser.player4;
						}
						chooser.player4.transform.parent = null;
						((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 3;
						// Trace for prefs 1,0,1,0, which give ids 0,4,1: 7, then 5 because player3
						// holds 1. player3controller is 1, so 6, then 5 again because player2
						// holds 4. player2controller is 0, so player4 gets 5.
						if (PlayerPrefs.GetInt("player4controller") == 0)
						{
							((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 7;
							if (chooser.player3 != null && ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 5)
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 6;
							}
							if (chooser.player3 != null && (((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 4 || ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 1))
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 5;
							}
							if (PlayerPrefs.GetInt("player3controller") == 1 || chooser.player3 == null)
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 6;
								if (((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId == 4 || chooser.player3 != null && (((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 4 || ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 1))
								{
									((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 5;
								}
								if (PlayerPrefs.GetInt("player2controller") == 1)
								{
									((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 5;
									if (PlayerPrefs.GetInt("player1controller") == 1)
									{
										((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 4;
									}
								}
							}
						}
						else
						{
							// Trace for prefs 0,0,1,1, which give ids 4,5,0: 3 stays, because
							// player3 holds neither 1 nor is its pref 0. The last test sees
							// player3 at 0, so player4 gets 1.
							if (chooser.player3 != null && ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 1)
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 2;
							}
							// With no player3, the chain uses only players 1 and 2. For example,
							// prefs 1,0 (ids 0 and 4) give 2, then 1 because player2controller is
							// 0.
							if (PlayerPrefs.GetInt("player3controller") == 0 || chooser.player3 == null)
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 2;
								if (((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId == 0)
								{
									((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 1;
								}
								if (PlayerPrefs.GetInt("player2controller") == 0)
								{
									((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 1;
									if (PlayerPrefs.GetInt("player1controller") == 0)
									{
										((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 0;
									}
								}
							}
							if (chooser.player3 != null && ((movingplayer)chooser.player3.GetComponent(typeof(movingplayer))).playerId == 0)
							{
								((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId = 1;
							}
						}
						((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).tagbody = "player4";
						if (chooser.team)
						{
							((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).tagbody = "player2";
						}
						scale4 = ((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).animobject.transform.localScale;
						scale4.x = scaleX4 = -1;
						((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).animobject.transform.localScale = scale4;
						((healthbar)chooser.healthbarplayer4.GetComponent(typeof(healthbar))).player = chooser.player4;
						chooser.particlep4.transform.position = chooser.player4.transform.position;
						chooser.particlep4.Play();
						if (chooser.roundwonplayer4 > chooser.roundwonplayer2 && chooser.roundwonplayer4 > chooser.roundwonplayer3 && chooser.roundwonplayer4 > chooser.roundwonplayer1)
						{
							((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).winning = true;
						}
						chooser.idplayers[3] = ((movingplayer)chooser.player4.GetComponent(typeof(movingplayer))).playerId;
						chooser.player4.SetActive(true);
					}
					// The health bars' grandparent and the bars for slots 1 and 2 are always
					// shown. The bars for slots 3 and 4 follow whether those slots were filled.
					chooser.healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive(true);
					chooser.healthbarplayer1.transform.parent.gameObject.SetActive(true);
					chooser.healthbarplayer2.transform.parent.gameObject.SetActive(true);
					if (chooser.player3 != null)
					{
						chooser.healthbarplayer3.transform.parent.gameObject.SetActive(true);
					}
					else
					{
						chooser.healthbarplayer3.transform.parent.gameObject.SetActive(false);
					}
					if (chooser.player4 != null)
					{
						chooser.healthbarplayer4.transform.parent.gameObject.SetActive(true);
					}
					else
					{
						chooser.healthbarplayer4.transform.parent.gameObject.SetActive(false);
					}
					// rebuilding is switched on only once every slot has been set up.
					chooser.rebuilding.SetActive(true);
					YieldDefault(1);
					return false;
				}
			}
		}
	}

	/// <summary>
	/// Campaign level start: one step chooses the world and level, waits four seconds, then spawns
	/// the players and starts the waves.
	/// </summary>
	[Serializable]
	internal sealed class StartCampaignLevelCoroutine : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal gamechooser chooser;

		public StartCampaignLevelCoroutine(gamechooser self_)
		{
			chooser = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new StartCampaignLevelEnumerator(chooser);
		}

		[Serializable]
		internal sealed class StartCampaignLevelEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			/// <summary>
			/// Index of the level to open: 0 normally, or the saved levelnum after a restart.
			/// </summary>
			internal int startLevel;

			internal mlevels levels;

			internal gamechooser chooser;

			public StartCampaignLevelEnumerator(gamechooser self_)
			{
				chooser = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				// Resumes here after the four-second wait.
				case 2:
					// The exposed "volume" parameter goes back to 0, undoing the -80 set when a
					// level finishes.
					chooser.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
					chooser.spawn1 = GameObject.Find("Camapaignspawnpointplayer1").transform.position;
					chooser.spawn2 = GameObject.Find("Camapaignspawnpointplayer2").transform.position;
					// Campaign player1 is always a new instance, never taken from the reserve
					// pool.
					chooser.player1 = (GameObject)Instantiate(chooser.player, chooser.spawn1, Quaternion.identity);
					if (PlayerPrefs.GetInt("player1controllerCampaign") == 0)
					{
						((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).playerId = 4;
					}
					else
					{
						((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).playerId = 0;
					}
					if (PlayerPrefs.GetInt("player2Campaign") == 1)
					{
						chooser.player2 = (GameObject)Instantiate(chooser.player, chooser.spawn2, Quaternion.identity);
						// The ids follow the same rule as a round: pref 0 gives 4 or 5, any other
						// value gives 0 or 1, and player2 takes the next id if player1 is in the
						// same range.
						if (PlayerPrefs.GetInt("player2controllerCampaign") == 0)
						{
							if (PlayerPrefs.GetInt("player1controllerCampaign") == 0)
							{
								((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 5;
							}
							else
							{
								((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 4;
							}
						}
						else if (PlayerPrefs.GetInt("player1controllerCampaign") == 0)
						{
							((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 0;
						}
						else
						{
							((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).playerId = 1;
						}
					}
					chooser.player1.transform.parent = null;
					((GameObject)Instantiate(chooser.CampaignPsSpawn1, chooser.spawn1, Quaternion.identity)).SetActive(true);
					chooser.player1.SetActive(true);
					// The Unity bool test is false for null or destroyed objects. If
					// player2Campaign is not 1, player2 keeps its earlier value and is only
					// checked here.
					if (chooser.player2)
					{
						chooser.player2.transform.parent = null;
						((GameObject)Instantiate(chooser.CampaignPsSpawn2, chooser.spawn2, Quaternion.identity)).SetActive(true);
						chooser.player2.SetActive(true);
					}
					// Waves begin only after both players are active.
					chooser.StartCoroutine_Auto(chooser.StartWaves());
					YieldDefault(1);
					return false;
				default:
					startLevel = 0;
					// The restart flag is consumed here, so only the next start reuses levelnum.
					if (chooser.restarted)
					{
						chooser.restarted = false;
						startLevel = chooser.levelnum;
					}
					levels = (mlevels)GameObject.Find("LevelsMaster").GetComponent(typeof(mlevels));
					// If chosenworld matches none of m1–m6, choicedlevels keeps its earlier array.
					if (chooser.chosenworld == "m1")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m1;
					}
					if (chooser.chosenworld == "m2")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m2;
					}
					if (chooser.chosenworld == "m3")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m3;
					}
					if (chooser.chosenworld == "m4")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m4;
					}
					if (chooser.chosenworld == "m5")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m5;
					}
					if (chooser.chosenworld == "m6")
					{
						chooser.choicedlevels = ((mlevels)levels.GetComponent(typeof(mlevels))).m6;
					}
					// The world name itself is used as the animator trigger.
					chooser.animCampaign.SetTrigger(chooser.chosenworld);
					// startLevel must be a valid index into choicedlevels, or this line throws
					// before levelnum is updated.
					chooser.choicedlevels[startLevel].SetActive(true);
					chooser.levelnum = startLevel;
					return Yield(2, new WaitForSeconds(4f));
				}
			}
		}
	}

	/// <summary>
	/// Level-end generator: it polls for the end portal, clears the arena, and after the perk
	/// choice hands over to the next step.
	/// </summary>
	[Serializable]
	internal sealed class FinishLevelCoroutine : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal gamechooser chooser;

		public FinishLevelCoroutine(gamechooser self_)
		{
			chooser = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new FinishLevelEnumerator(chooser);
		}

		[Serializable]
		internal sealed class FinishLevelEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal float timer;

			internal gamechooser chooser;

			public FinishLevelEnumerator(gamechooser self_)
			{
				chooser = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
				// State 1 is set by YieldDefault(1) on each finishing path, so an extra MoveNext
				// ends at once.
				case 1:
					return false;
				// Resumes here every 0.4 s while the portal has not been reached. If both players
				// are gone, it starts gameOver and stops.
				case 2:
					if (chooser.player1 == null && chooser.player2 == null)
					{
						chooser.StartCoroutine_Auto(chooser.gameOver());
						return false;
					}
					// Falls through to the endportaltt check below, so polling continues.
					break;
				// Resumes here one second after the portal is entered.
				case 3:
					// -80 on the exposed parameter mutes the music while winmelo plays.
					chooser.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", -80f);
					chooser.winmelo.Play();
					((WavesController)GameObject.Find("WaveMaster").GetComponent(typeof(WavesController))).extint();
					// On the last level of the world, endcampaign takes over, and the perk step
					// and NextLevelCoroutine are skipped.
					if (chooser.levelnum == chooser.choicedlevels.Length - 1)
					{
						chooser.StartCoroutine_Auto(chooser.endcampaign());
						YieldDefault(1);
						return false;
					}
					chooser.animCampaign.ResetTrigger("overridefade");
					chooser.animCampaign.SetTrigger("finishalevel");
					return AwaitPerk();
				case 4:
					return AwaitPerk();
				// First MoveNext: campaign updates stop, game over is blocked while the portal is
				// open, and the portal is shown.
				default:
					chooser.stopUpdateCampaign = true;
					chooser.cangameover = false;
					((WavesController)GameObject.Find("WaveMaster").GetComponent(typeof(WavesController))).endportal.SetActive(true);
					break;
				}
				// Both the first call and every state-2 resume arrive here, so this one test does
				// the polling.
				if (!chooser.endportaltt)
				{
					return Yield(2, new WaitForSeconds(0.4f));
				}
				// These flags are cleared before players are moved, so a later FinishLevel run
				// starts from false values.
				timer = 0f;
				chooser.countTime = false;
				chooser.endportaltt = false;
				chooser.finishLevel = false;
				// Each player leaves a spawn effect where it stood, is moved to a fixed spot at x
				// 150 or 165, and has movingplayer disabled until the next level.
				if (chooser.player1)
				{
					((GameObject)Instantiate(chooser.CampaignPsSpawn1, chooser.player1.transform.position, Quaternion.identity)).SetActive(true);
					chooser.player1.transform.position = new Vector3(150f, 0f, 0f);
					((movingplayer)chooser.player1.GetComponent(typeof(movingplayer))).enabled = false;
				}
				if (chooser.player2)
				{
					((GameObject)Instantiate(chooser.CampaignPsSpawn2, chooser.player2.transform.position, Quaternion.identity)).SetActive(true);
					chooser.player2.transform.position = new Vector3(165f, 0f, 0f);
					((movingplayer)chooser.player2.GetComponent(typeof(movingplayer))).enabled = false;
				}
				chooser.portalsfx.Play();
				return Yield(3, new WaitForSeconds(1f));
			}

			/// <summary>
			/// Called from state 3 and, while polling, from state 4. It rechecks aPerkWasChosen
			/// every 0.3 s.
			/// </summary>
			private bool AwaitPerk()
			{
				if (!chooser.aPerkWasChosen)
				{
					return Yield(4, new WaitForSeconds(0.3f));
				}
				// The flag is reset before NextLevelCoroutine starts, so the next level's perk
				// choice begins as false.
				chooser.aPerkWasChosen = false;
				chooser.animCampaign.SetTrigger("finishalevelfadeout");
				chooser.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
				chooser.winmelo.Stop();
				chooser.StartCoroutine_Auto(new NextLevelCoroutine(chooser).GetEnumerator());
				YieldDefault(1);
				return false;
			}
		}
	}

	[Serializable]
	internal sealed partial class SecondsCoroutine : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal gamechooser chooser;

		public SecondsCoroutine(gamechooser self_)
		{
			chooser = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new SecondsEnumerator(chooser);
		}

		[Serializable]
		internal sealed partial class SecondsEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal GameObject firstObject;

			internal GameObject secondObject;

			/// <summary>
			/// Loop index over dynamicRigidbodies, run from 0 up to chooser.y2.
			/// </summary>
			internal int counter;

			internal GameObject[] firstArray;

			internal int firstIndex;

			internal int firstLength;

			internal GameObject[] secondArray;

			internal int secondIndex;

			internal gamechooser chooser;

			public SecondsEnumerator(gamechooser self_)
			{
				chooser = self_;
			}

			/// <summary>
			/// Nothing starts this generator; its fields give the plain clean-up between levels: the
			/// first y2 physics pieces (counter) and every thrown epee are destroyed and every level of
			/// the list is hidden, then it ends.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 1)
				{
					return false;
				}
				// chooser.y2 must not exceed the length of dynamicRigidbodies. Null entries are
				// skipped.
				for (counter = 0; counter < chooser.y2; counter++)
				{
					if (chooser.dynamicRigidbodies[counter] != null)
					{
						Destroy(chooser.dynamicRigidbodies[counter]);
					}
				}
				firstIndex = 0;
				// The array is read once into firstArray, and its length is taken before the loop.
				firstArray = chooser.thrownepee;
				firstLength = firstArray.Length;
				for (; firstIndex < firstLength; firstIndex++)
				{
					firstObject = firstArray[firstIndex];
					Destroy(firstObject);
				}
				secondIndex = 0;
				secondArray = chooser.choicedlevels;
				// Null levels are skipped. Active and inactive levels are both set inactive.
				for (; secondIndex < secondArray.Length; secondIndex++)
				{
					secondObject = secondArray[secondIndex];
					if (secondObject != null)
					{
						secondObject.SetActive(false);
					}
				}
				// No wait is ever yielded, so all of this clean-up runs within the first MoveNext.
				YieldDefault(1);
				return false;
			}
		}
	}
}
