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

private int num1;
private int num2;
private int num3;
private int num4;



	
		public virtual void  OnEnable (){
		slider = GetComponent<UnityEngine.UI.Slider>();
		master=GameObject.Find("mastergame");
		slider.maxValue = master.GetComponent<gamechooser>().DominationTarget;
		count();
	}
	
		public virtual void  count (){
		int nmb = 0;
		num1=master.GetComponent<gamechooser>().DominationPointplayer1;
		num2=master.GetComponent<gamechooser>().DominationPointplayer2;
		num3=master.GetComponent<gamechooser>().DominationPointplayer3;
		num4=master.GetComponent<gamechooser>().DominationPointplayer4;
	
	// A pn outside 1 to 4 leaves the bar at zero.
	if (pn == 1) nmb = num1;
			if (pn == 2) nmb = num2;
			if (pn == 3) nmb = num3;
			if (pn == 4) nmb = num4;
	
			slider.value= nmb;
	
	
	StartCoroutine_Auto (boucle());
	}
	
	
	
		public virtual IEnumerator  boucle (){
		yield return new WaitForSeconds (0.7f);
		count();
	}
}
