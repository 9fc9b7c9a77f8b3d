/*
 * Shows how many keyboard slots are taken up to the one before its own, rechecking every 0.3 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

			public class enabledcontrollscheme : MonoBehaviour 
{
	settingsMenu master;
	int previousSlot ;
	public Sprite[] imag;

	void OnEnable()
	{
		master=GameObject.Find("QualitySettingsMenu").GetComponent<settingsMenu>();
		previousSlot=gameObject.GetComponentInParent<onslect>().joynum-2;
		check();
	}
	
	void check()
	{
		var keys = master.numkeys;
		var count=0;
		// For joynum 3 the loop reads numkeys[0] and numkeys[1], and two ones pick imag[2].
		for(int i=0; i<=previousSlot; i++)
		{
			if(keys[i]==1)
			{
				count+=1; 
			}
		}
		GetComponent<Image>().sprite=imag[count];
		
		StartCoroutine(boucle());
		
	}
	
	IEnumerator boucle()
	{
		yield return new WaitForSeconds(0.3f);
		check();
	}
}
