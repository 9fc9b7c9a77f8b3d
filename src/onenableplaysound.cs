/*
 * Plays this object's AudioSource each time the object is enabled.
 */
using UnityEngine;

public class onenableplaysound : MonoBehaviour {

	void OnEnable () {
		this.GetComponent<AudioSource>().Play();
	}
}
