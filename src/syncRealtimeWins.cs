/*
 * On each enable, copies associatedText's string into this object's own Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class syncRealtimeWins : MonoBehaviour {
	public Text associatedText;
	void OnEnable () {
		
		
		(GetComponent(typeof(Text)) as Text).text = associatedText.text;
	}
}
