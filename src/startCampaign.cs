using UnityEngine;

public class startCampaign : MonoBehaviour {
	public GameObject player;
	public GameObject slectG;
	public GameObject G;
	public GameObject K;
	public GameObject slectK;
	// Use this for initialization
	void Awake () {
		// The game starts frozen; something else has to set timeScale back before play moves.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
