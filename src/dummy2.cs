/*
 * Activates checkenable when a collider under a movingplayer with attackstate true enters this
 * trigger.
 */
using UnityEngine;

public class dummy2 : MonoBehaviour {
	public GameObject checkenable;

	void OnTriggerEnter2D(Collider2D other){
		if(other.GetComponentInParent(typeof(movingplayer)) && (other.GetComponentInParent(typeof(movingplayer)) as movingplayer).attackstate==true){
			checkenable.SetActive(true);
		}
	}
}
