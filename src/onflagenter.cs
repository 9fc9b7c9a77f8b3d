/*
 * Acts as a flag goal: a player carrying the flag whose tag differs from tg scores once, which
 * marks a win on gamechooser and shows flug.
 */
using UnityEngine;

[System.Serializable]
public class onflagenter : MonoBehaviour{

	public string tg;
	public bool p1;
	
	public bool bo=true;
	
	public GameObject flug;
	
	
	
		public virtual void  OnEnable (){
		flug.SetActive(false);
		bo = true;
	}
	
		public virtual void  OnTriggerEnter2D ( Collider2D other   ){
		if (bo && other.GetComponentInParent<movingplayer>() != null && other.GetComponentInParent<movingplayer>().caryflag == true && other.GetComponentInParent<movingplayer>().tagbody != tg) {
			other.GetComponentInParent<movingplayer>().caryflag = false;
			other.GetComponentInParent<movingplayer>().flag.SetActive(false);
			gamechooser master = GameObject.Find("mastergame").GetComponent<gamechooser>();
			if (p1) master.flagwonplayer1 = true; else master.flagwonplayer2 = true;
			flug.SetActive(true);
			// bo latches the goal, so later carriers score nothing until the object is enabled
			// again.
			bo = false;
		}
	
	}
}
