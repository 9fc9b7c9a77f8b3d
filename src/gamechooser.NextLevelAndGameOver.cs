/*
 * Runs the campaign's timed sequences as generator state machines driven by the Boo runtime's
 * _state field. State 0 does the first step, Yield(n, wait) parks the machine in state n, and
 * state 1 means finished. The next-level sequence hides the current level, advances levelnum with
 * an optional skip, clears thrown debris and respawns the players half a second later. The
 * game-over sequence books the death, waits three seconds, mutes the music and then polls every
 * frame for rematch, proceed or cancel. All three read and change the owning gamechooser's fields
 * rather than keeping data of their own.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine.UI;
using Rewired;
using System.Collections.Generic;

public partial class gamechooser : MonoBehaviour
{
	/// <summary>
	/// Enumerable side of the next-level sequence; it only holds the gamechooser and gives it to a
	/// new NextLevelEnumerator on each enumeration.
	/// </summary>
	[Serializable]
	internal sealed class NextLevelCoroutine : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal gamechooser owner;

		public NextLevelCoroutine(gamechooser self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new NextLevelEnumerator(owner);
		}

		[Serializable]
		internal sealed class NextLevelEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal int rigidbodyIndex;

			internal GameObject[] rigidbodies;

			internal int rigidbodyCount;

			internal int epeeIndex;

			internal GameObject[] epees;

			internal int epeeCount;

			internal gamechooser owner;

			public NextLevelEnumerator(gamechooser self_)
			{
				owner = self_;
			}

			/// <summary>
			/// The first call (state 0) switches the level and parks in state 2 behind a 0.5 s
			/// wait. The call after that wait spawns the players and ends in state 1, where every
			/// later call returns false.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						// A player is only handled if its object is set, so a one-player run skips
						// player2; perks are applied before the player is moved to its spawn and
						// reactivated.
						if (owner.player1)
						{
							((movingplayer)owner.player1.GetComponent(typeof(movingplayer))).ApplyPerks();
							owner.player1.transform.position = owner.spawn1;
							((GameObject)UnityEngine.Object.Instantiate(owner.CampaignPsSpawn1, owner.spawn1, Quaternion.identity)).SetActive(true);
							owner.player1.SetActive(true);
						}
						if (owner.player2)
						{
							((movingplayer)owner.player2.GetComponent(typeof(movingplayer))).ApplyPerks();
							owner.player2.transform.position = owner.spawn2;
							((GameObject)UnityEngine.Object.Instantiate(owner.CampaignPsSpawn2, owner.spawn2, Quaternion.identity)).SetActive(true);
							owner.player2.SetActive(true);
						}
						owner.StartCoroutine_Auto(owner.StartWaves());
						YieldDefault(1);
						return false;
				}

				// The old level is hidden before levelnum moves on; hiding it later would hide the
				// new level instead.
				owner.choicedlevels[owner.levelnum].SetActive(false);
				// After five skip-counted levels, both skip preferences are cleared and the
				// counter starts again.
				if (owner.countclevels == 5)
				{
					PlayerPrefs.SetInt("skip", 0);
					PlayerPrefs.SetInt("canskip", 0);
					owner.countclevels = 0;
				}
				owner.levelnum = owner.levelnum + 1;
				// Example: levelnum 2 becomes 3. If level 3 is not the last entry and "skip" is 1,
				// countclevels rises; with "canskip" at 0, it becomes 1 and levelnum jumps to 4.
				// Because "canskip" stays 1, only the first such transition skips a level. The
				// check compares objects, so a level equal to the last entry never counts.
				if (owner.choicedlevels[owner.levelnum] != owner.choicedlevels[owner.choicedlevels.Length - 1] && PlayerPrefs.GetInt("skip") == 1)
				{
					owner.countclevels = owner.countclevels + 1;
					if (PlayerPrefs.GetInt("canskip") == 0)
					{
						PlayerPrefs.SetInt("canskip", 1);
						owner.levelnum = owner.levelnum + 1;
					}
				}

				// Thrown rigidbodies and epees from the finished level are destroyed, as listed in
				// the owner's arrays at this moment.
				rigidbodyIndex = 0;
				rigidbodies = owner.dynamicRigidbodies;
				rigidbodyCount = rigidbodies.Length;
				while (rigidbodyIndex < rigidbodyCount)
				{
					UnityEngine.Object.Destroy(rigidbodies[rigidbodyIndex]);
					rigidbodyIndex++;
				}

				epeeIndex = 0;
				epees = owner.thrownepee;
				epeeCount = epees.Length;
				while (epeeIndex < epeeCount)
				{
					UnityEngine.Object.Destroy(epees[epeeIndex]);
					epeeIndex++;
				}

				// The new level is activated before the spawn points are searched, because
				// GameObject.Find only returns active objects.
				owner.choicedlevels[owner.levelnum].SetActive(true);
				owner.spawn1 = GameObject.Find("spawnpointplayer1").transform.position;
				owner.spawn2 = GameObject.Find("spawnpointplayer2").transform.position;
				return Yield(2, new WaitForSeconds(0.5f));
			}
		}
	}

	/// <summary>
	/// Enumerable side of the game-over sequence; it builds a new GameOverEnumerator on each
	/// enumeration.
	/// </summary>
	[Serializable]
	internal sealed class GameOverCoroutine : Boo.Lang.GenericGenerator<YieldInstruction>
	{
		internal gamechooser owner;

		public GameOverCoroutine(gamechooser self_)
		{
			owner = self_;
		}

		public override IEnumerator<YieldInstruction> GetEnumerator()
		{
			return new gamechooser.GameOverCoroutine.GameOverEnumerator(owner);
		}

		[Serializable]
		internal sealed class GameOverEnumerator : Boo.Lang.GenericGeneratorEnumerator<YieldInstruction>, IEnumerator
		{
			/// <summary>
			/// Holds 1 while the sequence polls for a choice and 2 once a choice has been handled;
			/// state 6 reads it to decide whether to poll again.
			/// </summary>
			internal int loopState;
			internal GameObject loadingInstance;
			internal GameObject inputManagerObject;
			internal GameObject qualityMenuObject;
			internal GameObject inputManagerObjectOnLoad;
			internal GameObject qualityMenuObjectOnLoad;
			internal GameObject eventSystemObject;
			internal GameObject loadingScreen;
			internal int rematchRigidIndex;
			internal GameObject[] rematchRigids;
			internal int rematchRigidCount;
			internal int rematchEpeeIndex;
			internal GameObject[] rematchEpees;
			internal int rematchEpeeCount;
			internal int rematchLevelIndex;
			internal GameObject[] rematchLevels;
			internal int rematchLevelCount;
			internal int proceedRigidIndex;
			internal GameObject[] proceedRigids;
			internal int proceedRigidCount;
			internal int proceedEpeeIndex;
			internal GameObject[] proceedEpees;
			internal int proceedEpeeCount;
			internal int proceedLevelIndex;
			internal GameObject[] proceedLevels;
			internal int proceedLevelCount;
			internal gamechooser owner;

			public GameOverEnumerator(gamechooser self_)
			{
				owner = self_;
			}

			/// <summary>
			/// States: 0 books the death, 2 shows the game-over screen, 3 to 5 carry out rematch,
			/// proceed and cancel after their wait, 6 is the per-frame poll, and 1 is done.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						owner.gameOverMusic.Play();
						// The exposed "volume" parameter goes to -80 dB, the mixer's floor, which
						// mutes the music group while the game-over music plays; each exit path
						// sets it back to 0.
						owner.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", -80f);
						owner.animCampaign.ResetTrigger("overridefade");
						owner.animCampaign.SetTrigger("gameover");
						((WavesController)GameObject.Find("WaveMaster").GetComponent(typeof(WavesController))).extint();
						loopState = 1;
						return WaitForChoice();
					// Rematch resets levelnum, deathnum and timeFought to 0, so the campaign
					// restarts from the first level.
					case 3:
						owner.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
						owner.gameOverMusic.Stop();
						owner.restarted = true;
						owner.timeFought = 0;
						owner.levelnum = 0;
						owner.deathnum = 0;
						owner.StartCoroutine_Auto(owner.campaign());
						loopState = 2;
						return Finish();
					case 4:
						// Proceed keeps the level that was reached. Time and deaths are only
						// cleared when that level is the first one, so they carry over when a
						// later level is retried.
						if (owner.levelnum == 0)
						{
							owner.timeFought = 0;
							owner.deathnum = 0;
						}
						owner.restarted = true;
						owner.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
						owner.gameOverMusic.Stop();
						owner.StartCoroutine_Auto(owner.campaign());
						loopState = 2;
						return Finish();
					case 5:
						// This runs one frame after the loading screen was created, so that frame
						// can draw the screen before scene 0 loads.
						UnityEngine.SceneManagement.SceneManager.LoadScene(0);
						UnityEngine.Object.Destroy(GameObject.Find("mastergame"));
						loopState = 2;
						return Finish();
					case 6:
						// No button went down last frame: polling goes on while loopState is 1,
						// otherwise the sequence ends.
						if (loopState == 1)
						{
							return WaitForChoice();
						}
						return Finish();
				}

				// The first call stops the timer, counts the death and clears cangameover, then
				// waits three seconds before the screen appears.
				owner.countTime = false;
				owner.deathnum = owner.deathnum + 1;
				owner.cangameover = false;
				owner.gameoverSfx.Play();
				owner.resetperks();
				return Yield(2, new WaitForSeconds(3f));
			}

			/// <summary>
			/// Polls once per frame. Buttons are checked in the order rematch, proceed, cancel, so
			/// if several go down on the same frame, only the first is acted on. Rematch and
			/// proceed clear the debris, hide every level and fade out, then go on half a second
			/// later in state 3 or 4.
			/// </summary>
			private bool WaitForChoice()
			{
				if (AnyPlayerPressed("rematch"))
				{
					rematchRigidIndex = 0;
					rematchRigids = owner.dynamicRigidbodies;
					rematchRigidCount = rematchRigids.Length;
					for (; rematchRigidIndex < rematchRigidCount; rematchRigidIndex++)
					{
						UnityEngine.Object.Destroy(rematchRigids[rematchRigidIndex]);
					}
					rematchEpeeIndex = 0;
					rematchEpees = owner.thrownepee;
					rematchEpeeCount = rematchEpees.Length;
					for (; rematchEpeeIndex < rematchEpeeCount; rematchEpeeIndex++)
					{
						UnityEngine.Object.Destroy(rematchEpees[rematchEpeeIndex]);
					}
					rematchLevelIndex = 0;
					rematchLevels = owner.choicedlevels;
					rematchLevelCount = rematchLevels.Length;
					for (; rematchLevelIndex < rematchLevelCount; rematchLevelIndex++)
					{
						if (rematchLevels[rematchLevelIndex] != null)
						{
							rematchLevels[rematchLevelIndex].SetActive(false);
						}
					}
					owner.animCampaign.SetTrigger("finishalevelfadeout");
					return Yield(3, new WaitForSeconds(0.5f));
				}
				if (AnyPlayerPressed("proceed"))
				{
					proceedRigidIndex = 0;
					proceedRigids = owner.dynamicRigidbodies;
					proceedRigidCount = proceedRigids.Length;
					for (; proceedRigidIndex < proceedRigidCount; proceedRigidIndex++)
					{
						UnityEngine.Object.Destroy(proceedRigids[proceedRigidIndex]);
					}
					proceedEpeeIndex = 0;
					proceedEpees = owner.thrownepee;
					proceedEpeeCount = proceedEpees.Length;
					for (; proceedEpeeIndex < proceedEpeeCount; proceedEpeeIndex++)
					{
						UnityEngine.Object.Destroy(proceedEpees[proceedEpeeIndex]);
					}
					proceedLevelIndex = 0;
					proceedLevels = owner.choicedlevels;
					proceedLevelCount = proceedLevels.Length;
					for (; proceedLevelIndex < proceedLevelCount; proceedLevelIndex++)
					{
						if (proceedLevels[proceedLevelIndex] != null)
						{
							proceedLevels[proceedLevelIndex].SetActive(false);
						}
					}
					owner.animCampaign.SetTrigger("finishalevelfadeout");
					return Yield(4, new WaitForSeconds(0.5f));
				}
				if (AnyPlayerPressed("cancel"))
				{
					UnityEngine.Object.Destroy(GameObject.Find("Rewired Input Manager"));
					UnityEngine.Object.Destroy(GameObject.Find("QualitySettingsMenu"));
					loadingScreen = (GameObject)UnityEngine.Object.Instantiate(owner.loadingGo, owner.loadingGo.transform.position, Quaternion.identity);
					loadingScreen.transform.parent = null;
					loadingScreen.SetActive(true);
					owner.gameOverMusic.Stop();
					owner.musicmixer.outputAudioMixerGroup.audioMixer.SetFloat("volume", 0f);
					return Yield(5, new WaitForEndOfFrame());
				}
				// Nothing was pressed: the machine waits to the end of the frame and checks again
				// in state 6.
				return Yield(6, new WaitForEndOfFrame());
			}

			/// <summary>
			/// Moves to state 1 with a default current value, so later MoveNext calls return false.
			/// </summary>
			private bool Finish()
			{
				YieldDefault(1);
				return false;
			}

			/// <summary>
			/// Returns true if the action went down this frame for Rewired's system player or for
			/// any of players 0 to 3; GetButtonDown reports only the frame of the press.
			/// </summary>
			private static bool AnyPlayerPressed(string action)
			{
				return ReInput.players.GetPlayer("SYSTEM").GetButtonDown(action)
					|| ReInput.players.GetPlayer(0).GetButtonDown(action)
					|| ReInput.players.GetPlayer(1).GetButtonDown(action)
					|| ReInput.players.GetPlayer(2).GetButtonDown(action)
					|| ReInput.players.GetPlayer(3).GetButtonDown(action);
			}
		}
	}

	/// <summary>
	/// Waits half a second, then calls the owner's check once and finishes.
	/// </summary>
	[Serializable]
	internal sealed class DelayedCheckCoroutine : Boo.Lang.GenericGenerator<WaitForSeconds>
	{
		internal gamechooser owner;

		public DelayedCheckCoroutine(gamechooser self_)
		{
			owner = self_;
		}

		public override IEnumerator<WaitForSeconds> GetEnumerator()
		{
			return new gamechooser.DelayedCheckCoroutine.DelayedCheckEnumerator(owner);
		}

		[Serializable]
		internal sealed class DelayedCheckEnumerator : Boo.Lang.GenericGeneratorEnumerator<WaitForSeconds>, IEnumerator
		{
			internal gamechooser owner;

			public DelayedCheckEnumerator(gamechooser self_)
			{
				owner = self_;
			}

			public override bool MoveNext()
			{
				switch (_state)
				{
					case 1:
						return false;
					case 2:
						owner.check();
						YieldDefault(1);
						return false;
				}
				return Yield(2, new WaitForSeconds(0.5f));
			}
		}
	}
}
