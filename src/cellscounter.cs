/*
 * Shows the saved "cellsnb" count and refreshes it every 0.4 s, through count and boucle calling
 * each other.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class cellscounter : MonoBehaviour {
	public Text txt;
	void OnEnable()
	{
		count();
	}
	void count()
	{
		txt.text = string.Empty + PlayerPrefs.GetInt("cellsnb");
		StartCoroutine(boucle());
	}
	IEnumerator boucle()
	{
		yield return new WaitForSeconds(0.4f);
		count();
	}
}
