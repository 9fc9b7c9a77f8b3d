/*
 * Runs the domination match clock and the map swap between rounds, and eases a second camera back
 * onto the main camera. startTimer and looptime restart each other once a second, and startTimer
 * starts swapmap when the round time is used up. swapmap clears the round's players, objects and
 * counts, calls changemap to show the next level, then respawns players and restarts counting.
 * givestat adds the per-round kill and death counts to each player's running totals, which swapmap
 * sets back to zero.
 */
using UnityEngine;
using System.Collections;

public partial class gamechooser : MonoBehaviour {

	/// <summary>
	/// Each call moves newcamchild only part of the way toward actualCam, so it must be called
	/// again and again until it is within 0.1 units and gets switched off.
	/// </summary>
	public virtual void resetCamLife () {
		Vector3 camPosCible = actualCam.transform.position;
		if ((newcamchild.transform.position - camPosCible).magnitude <= 0.1f) {
			camset = false;
			newcamchild.SetActive (false);
			rond.SetActive (false);
			return;
		}
		rond.GetComponent<Animator> ().SetBool ("play", false);
		rond.GetComponent<Animator> ().SetTrigger ("reset");
		camset = false;
		// Time.deltaTime is divided by the time scale so the blend keeps about the same real-time
		// speed in slow motion, and the 0.01 stops a division by zero. For example, 0.016 s at
		// scale 1 gives 0.016 / 1.01 * 7 ≈ 0.11 of the gap per call.
		newcamchild.GetComponent<Camera> ().orthographicSize = (Mathf.Lerp (newcamchild.GetComponent<Camera> ().orthographicSize, actualCam.GetComponent<Camera> ().orthographicSize, Time.deltaTime / (Time.timeScale + 0.01f) * 7));
		newcamchild.transform.position = Vector3.Lerp (newcamchild.transform.position, camPosCible, Time.deltaTime / (Time.timeScale + 0.01f) * 7);
	}

	/// <summary>
	/// Together with startTimer this makes a one-second loop that ends only when stoptimers is set.
	/// </summary>
	public virtual IEnumerator looptime () {
		yield return new WaitForSeconds(1);
		startTimer ();
	}

	/// <summary>
	/// The domination clock, one tick a second through looptime until stoptimers is set at the end
	/// of the match. While countTime runs, currentTime counts up and timer shows the seconds left;
	/// at swapmapdominationTime the map is swapped (swapmap stops countTime at once, so the swap
	/// starts only once). Example: 120 s per round swaps after the 120th counted second.
	/// </summary>
	public virtual void startTimer () {
		if (stoptimers)
			return;
		if (countTime) {
			currentTime++;
			if (currentTime >= swapmapdominationTime)
				StartCoroutine (swapmap ());
		}
		timer.text = "" + (swapmapdominationTime - currentTime);
		// The loop restarts even while countTime is false, so the clock keeps its pace through a
		// map swap.
		StartCoroutine (looptime ());
	}



	public virtual IEnumerator swapmap () {
		// countTime and stopversus are set first, so the clock and play stop before the round is
		// taken apart.
		countTime = false;
		swapmapanim.SetTrigger ("swap");
		stopversus = true;
		StartCoroutine( restorereserve());
		if( player1 != null){
			GameObject.Destroy (player1);
		}
		if( player2 != null){
			GameObject.Destroy (player2);
		}
		if( player3 != null){
			GameObject.Destroy (player3);
		}
		if( player4 != null){
			GameObject.Destroy (player4);
		}
		counter1.GetComponent<counter>().resetround = true;
		counter2.GetComponent<counter>().resetround = true;
		counter3.GetComponent<counter>().resetround = true;
		counter4.GetComponent<counter>().resetround = true;
		healthbarplayer1.transform.parent.parent.gameObject.SetActive (false);
		healthbarplayer1.transform.parent.gameObject.SetActive (false);
		healthbarplayer2.transform.parent.gameObject.SetActive (false);
		healthbarplayer3.transform.parent.gameObject.SetActive (false);
		healthbarplayer4.transform.parent.gameObject.SetActive (false);
		// These counts are the ones givestat adds to the totals, so a round's counts not passed to
		// givestat before this point are lost.
		killcountplayer1 = 0;
		killcountplayer2 = 0;
		killcountplayer3 = 0;
		killcountplayer4 = 0;
		player1deathcount = 0;
		player2deathcount = 0;
		player3deathcount = 0;
		player4deathcount = 0;

		for (int rigidbodyIndex = 0; rigidbodyIndex < dynamicRigidbodies.Length; rigidbodyIndex++) {
			Destroy(dynamicRigidbodies[rigidbodyIndex]);
		}
		for (int swordIndex = 0; swordIndex < thrownepee.Length; swordIndex++) {
			Destroy(thrownepee[swordIndex]);
		}

		intd1 = 1;
		intd2 = 1;
		intd3 = 1;
		intd4 = 1;

		d1 = true;
		d2 = true;
		d3 = true;
		d4 = true;
		DominationPointNull = 0;
		changemap ();
		GameObject lightObject = GameObject.Find ("2DLight");
		if (lightObject) {
			lightObject.SetActive (false);
		}

		// currentTime goes back to zero only after this wait, so until then the timer text still
		// shows the finished round's value.
		yield return new WaitForSeconds(2.2f);
		StartCoroutine( spawnplayers());
		currentTime = 0; 
		yield return new WaitForSeconds(1);
		stopversus = false;
		countTime = true;
		yield break;
	}

	public virtual void changemap () {
		int levelIndex = 0;
		for (; levelIndex < choicedlevels.Length; levelIndex++) {
			choicedlevels[levelIndex].SetActive(false);
		}
		// Steps through the levels in turn and wraps to the first. With 3 levels, i = 2 becomes 3,
		// which is past 2, so it goes back to 0.
		i++;
		if (i > choicedlevels.Length - 1) {
			i = 0;
		}
		// In random world or mashup mode a random index replaces the step. Its upper bound is
		// exclusive, and it may pick the same level again.
		if (chosenworld == "random") {
			i = Random.Range(0,choicedlevels.Length);
		} else {
			if (gametype == "mashup") {
				i = Random.Range(0,choicedlevels.Length);
			}
		}

		choicedlevels[i].SetActive(true);
		rebuilding.SetActive(true);
	}

	/// <summary>
	/// Adds to the totals rather than replacing them, so calling it twice for the same round counts
	/// that round twice.
	/// </summary>
	public virtual void givestat () {
		statcounterplayer1.GetComponent<statscounter>().numberofdeaths = statcounterplayer1.GetComponent<statscounter>().numberofdeaths + player1deathcount;
		statcounterplayer1.GetComponent<statscounter>().numberofkills = statcounterplayer1.GetComponent<statscounter>().numberofkills + killcountplayer1;
		statcounterplayer2.GetComponent<statscounter>().numberofdeaths = statcounterplayer2.GetComponent<statscounter>().numberofdeaths + player2deathcount;
		statcounterplayer2.GetComponent<statscounter>().numberofkills = statcounterplayer2.GetComponent<statscounter>().numberofkills + killcountplayer2;
		statcounterplayer3.GetComponent<statscounter>().numberofdeaths = statcounterplayer3.GetComponent<statscounter>().numberofdeaths + player3deathcount;
		statcounterplayer3.GetComponent<statscounter>().numberofkills = statcounterplayer3.GetComponent<statscounter>().numberofkills + killcountplayer3;
		statcounterplayer4.GetComponent<statscounter>().numberofdeaths = statcounterplayer4.GetComponent<statscounter>().numberofdeaths + player4deathcount;
		statcounterplayer4.GetComponent<statscounter>().numberofkills = statcounterplayer4.GetComponent<statscounter>().numberofkills + killcountplayer4;
	}
}
