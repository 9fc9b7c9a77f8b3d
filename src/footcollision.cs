/*
 * Bounces this body off another player's head. While a headcollider overlaps, it flags the bounce
 * and marks that player as stomped, and Update turns the flag into a single upward push.
 */
using UnityEngine;


[System.Serializable]
public class footcollision : MonoBehaviour {
	public bool testbool= false;
	public virtual void OnTriggerStay2D (Collider2D other) {
	if (other.tag == "headcollider") {
				testbool = true;
				if (other.GetComponentInParent<movingplayer>()) other.GetComponentInParent<movingplayer>().stomp = true;
		}
	}
	public virtual void OnTriggerExit2D (Collider2D other) {
		if (other.tag == "headcollider") testbool = false;
	}

	public virtual void Update () {
		// The push is skipped while the body already rises at 10 or more; the flag clears after
		// one push, and OnTriggerStay2D sets it again while the overlap lasts.
		if (GetComponentInParent <Rigidbody2D>() && testbool) if (! (GetComponentInParent <Rigidbody2D>().velocity.y >= 10)) {
			GetComponentInParent <Rigidbody2D>().AddForce(new Vector3(0, 6000, 0));			 
			testbool = false;
		}
	}
}
