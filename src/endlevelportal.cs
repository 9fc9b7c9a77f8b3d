/*
 * Level-exit trigger for player objects. In demo mode it destroys the mastergame, quality menu and
 * Rewired input manager objects, then loads scene index 4. Otherwise it sets gamechooser's
 * endportaltt and finishLevel and disables its collider so the player cannot trigger it again.
 */
using UnityEngine;

[System.Serializable]
public class endlevelportal : MonoBehaviour {
	public bool demo;
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if (demo) {
			if(other.GetComponent(typeof(movingplayer))){
				Destroy(GameObject.Find("mastergame"));
				Destroy(GameObject.Find("QualitySettingsMenu"));
				Destroy(GameObject.Find("Rewired Input Manager"));
				Application.LoadLevel(4);
			}
		}else {
			if(other.GetComponent(typeof(movingplayer))){
				GameObject.Find("mastergame").GetComponent<gamechooser>().endportaltt = true;
				GameObject.Find("mastergame").GetComponent<gamechooser>().finishLevel = true;
				((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = false;
			}
		}
	}
	/// <summary>
	/// Re-enables the collider so the portal works again when it is next activated.
	/// </summary>
	public virtual void OnDisable(){
		((ParticleSystem)GetComponent(typeof(ParticleSystem))).Stop();
		((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = true;
	}
}
