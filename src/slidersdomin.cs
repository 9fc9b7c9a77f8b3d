/*
 * Mirrors one player's domination score from the mastergame's gamechooser onto a UI Slider.
 * OnEnable caches the slider and gamechooser object and sets the bar's range, then count starts a
 * self-repeating loop with boucle.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Score bar for player pn (1 to 4), capped at DominationTarget and refreshed every 0.7 s.
/// </summary>
[System.Serializable]
public class slidersdomin : MonoBehaviour{

	
private UnityEngine.UI.Slider slider;

public int pn;
private GameObject master;

private int pointsPlayer1;
private int pointsPlayer2;
private int pointsPlayer3;
private int pointsPlayer4;



	
		public virtual void  OnEnable (){
		slider = GetComponent<UnityEngine.UI.Slider>();
		master=GameObject.Find("mastergame");
		// The range is read only here, so a later change to DominationTarget shows after
		// re-enabling.
		slider.maxValue = master.GetComponent<gamechooser>().DominationTarget;
		count();
	}
	
		public virtual void  count (){
		int nmb = 0;
		pointsPlayer1=master.GetComponent<gamechooser>().DominationPointplayer1;
		pointsPlayer2=master.GetComponent<gamechooser>().DominationPointplayer2;
		pointsPlayer3=master.GetComponent<gamechooser>().DominationPointplayer3;
		pointsPlayer4=master.GetComponent<gamechooser>().DominationPointplayer4;
	
	// A pn outside 1 to 4 leaves the bar at zero.
	if (pn == 1) nmb = pointsPlayer1;
			if (pn == 2) nmb = pointsPlayer2;
			if (pn == 3) nmb = pointsPlayer3;
			if (pn == 4) nmb = pointsPlayer4;
	
			slider.value= nmb;
	
	
	// Each count schedules one more through boucle, so an extra call to count starts a second
	// parallel loop.
	StartCoroutine_Auto (boucle());
	}
	
	
	
		public virtual IEnumerator  boucle (){
		yield return new WaitForSeconds (0.7f);
		count();
	}
}
