/*
 * Switches its object off half a second after every enable.
 */
using UnityEngine;
using System.Collections;

	public class deactivateAfterTime : MonoBehaviour 
{
	void OnEnable()
	{
		StartCoroutine(disable());
	}
	
	IEnumerator disable()
	{
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
}
