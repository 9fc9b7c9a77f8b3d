/*
 * On enable, shows the loading screen, waits half a second, loads the named scene and disables
 * itself.
 */
using UnityEngine;
using System.Collections;

		public class lodlevel : MonoBehaviour 
{
	public string loadlevel;

	void OnEnable () 
	{
		StartCoroutine(load());
	}
	
	IEnumerator load()
	{
		GameObject.Find("loadingparent").GetComponent<neededtofind>().GO.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(loadlevel);
		enabled=false;
	}
}
