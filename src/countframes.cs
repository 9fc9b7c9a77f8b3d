using UnityEngine;

public class countframes : MonoBehaviour {

	public bool b;
	public int i;

	// Update is called once per frame
	void Update () {
		// Counts only while b is true and this component is enabled.
		if(b){
			i += 1 ;
		}
	}
}
