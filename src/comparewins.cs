/*
 * On each enable, counts the otherText integers below this object's own number and shows couronne
 * when exactly three are beaten; ties don't count.
 */
using UnityEngine;
using UnityEngine.UI;

public class comparewins : MonoBehaviour {

	public Text[] otherText;
	int beaten;
	public GameObject couronne;
	void OnEnable () {
		
		beaten = 0;
		int me = int.Parse(((GetComponent(typeof(Text)) as Text).text));
		for(int j=0;j<otherText.Length;j++){
			if(me>int.Parse(otherText[j].text))
				beaten=beaten+1;
		}
		if(beaten==3)
		{couronne.SetActive(true);}
	}
}
