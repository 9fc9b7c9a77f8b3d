/*
 * Shows one player's round-win count in the attached UI Text and toggles a crown object, reading
 * every count from the gamechooser component on the object named "mastergame". OnEnable finds that
 * object and calls check. Check and boucle then call each other, so the display refreshes on a
 * timer. The master must be found before check runs, because each read goes through it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class Getwinnb : MonoBehaviour
{
	/// <summary>
	/// Found again on each enable. If no object is named "mastergame", this stays null and check
	/// throws at its first read.
	/// </summary>
	private GameObject master;

	/// <summary>
	/// Chooses which roundwonplayer field is shown and compared against the other three.
	/// </summary>
	public int Player;

	/// <summary>
	/// Set only by check: active when this player's count is greater than each of the other three.
	/// </summary>
	public GameObject couronne;

	public virtual void OnEnable()
	{
		master = GameObject.Find("mastergame");
		// Runs at once, so the text and crown are correct from the first frame after enabling.
		check();
	}

	/// <summary>
	/// Shows this player's round wins and turns the crown on only for a strict leader; on a tie for
	/// first, no crown is shown.
	/// </summary>
	public virtual void check()
	{
		int wins = 0;
		// Player outside 1 to 4 leaves wins at 0 and the crown untouched.
		if (Player == 1)
		{
			wins = ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1;
			// Example: counts 3, 1, 3, 0 fail the test against player 3, so both player 1 and
			// player 3 lose the crown.
			if (((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4)
			{
				couronne.SetActive(true);
			}
			else
			{
				couronne.SetActive(false);
			}
		}
		if (Player == 2)
		{
			wins = ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2;
			if (((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4)
			{
				couronne.SetActive(true);
			}
			else
			{
				couronne.SetActive(false);
			}
		}
		if (Player == 3)
		{
			wins = ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3;
			if (((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4)
			{
				couronne.SetActive(true);
			}
			else
			{
				couronne.SetActive(false);
			}
		}
		if (Player == 4)
		{
			wins = ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4;
			// Same strict comparison, with player 4 measured against the other three.
			if (((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer2 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer3 && ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer4 > ((gamechooser) master.GetComponent(typeof(gamechooser))).roundwonplayer1)
			{
				couronne.SetActive(true);
			}
			else
			{
				couronne.SetActive(false);
			}
		}
		((Text) GetComponent(typeof(Text))).text = RuntimeServices.op_Addition(string.Empty, wins);
		// Each check schedules the next one through boucle, so it keeps polling every 0.5 seconds
		// while the object is active.
		StartCoroutine_Auto(boucle());
	}

	public virtual IEnumerator boucle()
	{
		// Sets the half-second gap between successive checks.
		yield return new WaitForSeconds(0.5f);
		check();
	}
}
