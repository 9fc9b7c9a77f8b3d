/*
 * On enable in level 2, switches on the first child.
 */
using UnityEngine;

		public class onloadControlShow : MonoBehaviour 
{
	
	void OnEnable()
	{
		if(Application.loadedLevel==2)
		{
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}
}
