/*
 * Plays the capture sequence of a domination point, driven by the dominationScript on the same
 * object, which switches this component on and off. Enabling starts go, which clears the owner
 * after 1.5 seconds and then starts go2, which hands the point to the capturer 0.5 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class changeColorDomin : MonoBehaviour{

	public GameObject[] playerTaking;
	public GameObject[] pss;
	public ParticleSystem gotcha;

	
		public virtual void  OnEnable (){
			StartCoroutine_Auto (go());
	}
	
		public virtual IEnumerator  go (){

		Color c = GetComponent<dominationScript>().c;

		for (int a=0;a<playerTaking.Length;a++) {

				playerTaking[a].GetComponent<ParticleSystem>().startColor = c;
		}
		playerTaking[0].GetComponent<ParticleSystem>().Play();

			// Fifteen 0.1-second waits make 1.5 seconds; if the component is disabled meanwhile,
			// the loop ends and the enabled check below skips the handover.
			for (int i=0; i<15; i++) {

				if (enabled == false) {
					break;
				} else {
					yield return new WaitForSeconds(0.1f);
			

				}


			}


			if (enabled) {
				GetComponent<dominationScript>().playerowned = "none";

				for (int b=0;b<pss.Length;b++) {

					pss[b].GetComponent<ParticleSystem>().startColor = new Color(1,1,1,1);

				}

				StartCoroutine_Auto (go2());

			}




	}
	
		public virtual IEnumerator  go2 (){
		for (int i=0; i<5; i++) {
			if (enabled == false) {
				break;
				} else {
				yield return new WaitForSeconds(0.1f);
			
					
				}
			}
		
		Color c = GetComponent<dominationScript>().c;
		if (enabled) {
			// Copies the capturing tag into the owner field, which dominationScript then uses to
			// award points.
			GetComponent<dominationScript>().playerowned = GetComponent<dominationScript>().playerTaking;
			for (int a=0;a<pss.Length;a++) {
				
				pss[a].GetComponent<ParticleSystem>().startColor = c;

		}
			gotcha.Play();
		
	
		}
		
	}
	
		public virtual void  OnDisable (){
		StopCoroutine (go());
		StopCoroutine (go2());
		playerTaking[0].GetComponent<ParticleSystem>().Stop();
		playerTaking[0].GetComponent<ParticleSystem>().Clear();
	}
}
