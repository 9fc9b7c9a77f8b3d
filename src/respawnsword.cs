/*
 * Each physics step, if movingplayer reports no epee and the last copy is gone (destroyed objects
 * compare as null), it spawns an active reserveepee copy.
 */
using UnityEngine;

public class respawnsword : MonoBehaviour {
	public GameObject reserveepee;
	public GameObject player;
	public GameObject epee;

	void FixedUpdate(){
		if (!(player.GetComponent (typeof(movingplayer)) as movingplayer).epeeexist && epee == null) {
			epee = Instantiate (reserveepee, reserveepee.transform.position, Quaternion.identity) as GameObject;
			epee.SetActive (true);
		}

	}
}
