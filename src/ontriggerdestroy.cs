/*
 * Destroys everything that enters the trigger; when flagbool is set, losing a flag carrier or a
 * flag-tagged object first asks gamechooser to spawn a new flag.
 */
using UnityEngine;

[System.Serializable]
public class ontriggerdestroy : MonoBehaviour{

	public bool flagbool;
	
		public virtual void  OnTriggerEnter2D ( Collider2D other   ){
		if (flagbool) if (other.GetComponent<movingplayer>() != null) {
			if (other.GetComponent<movingplayer>().caryflag) GameObject.Find("mastergame").GetComponent<gamechooser>().spawnflag();
		} else if (other.tag == "flag") GameObject.Find("mastergame").GetComponent<gamechooser>().spawnflag();
		Destroy(other.gameObject);
		

	}
}
