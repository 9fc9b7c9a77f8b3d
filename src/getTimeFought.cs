/*
 * Shows the mastergame timeFought value divided by ten, followed by "s", each time this UI text is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class getTimeFought : MonoBehaviour {

	public virtual void OnEnable () {
				GetComponent<Text>().text = string.Empty + GameObject.Find ("mastergame").GetComponent <gamechooser>().timeFought / 10 + "s";
		
	}
	

}
