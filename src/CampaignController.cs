/*
 * Attaches to an object but adds no behaviour; Start and Update are empty.
 */
using UnityEngine;

public class CampaignController : MonoBehaviour {
	void Start () {
		 
	}
	
	void Update () {
	
	}

}
