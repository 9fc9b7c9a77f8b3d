/*
 * Deactivates its own GameObject on wake when the mastergame's gamechooser reports the "campaign"
 * game type.
 */
using UnityEngine;

[System.Serializable]
public class disableifcampaign : MonoBehaviour {
	public virtual void Awake(){
		var master = GameObject.Find("mastergame");
		if(master.GetComponent<gamechooser>().gametype == "campaign")
			this.gameObject.SetActive(false);
		}
	}
