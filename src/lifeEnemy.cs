/*
 * Damage receiver for an enemy part. A qualifying contact tints it red, may spawn its
 * enemyScript's bloody effect under it, subtracts healthdamage from enemyScript.health, records
 * lasthit and drops a free-standing blood burst, and destroys the part when erase is set. Layer-24
 * contacts from a swordscript, poingscript or movingplayer are gated by check. Contacts from a
 * bullet owned by a movingplayer go through the else branch, which runs whenever the check/layer
 * test fails and never reads check itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lifeEnemy : MonoBehaviour {
	private bool check;
	public int healthdamage= 1;
	public bool erase;
	public bool recover;
	public AudioSource audi;	

	/// <summary>
	/// Plays audi and reopens the layer-24 branch one second later. It is started only when recover
	/// is true; otherwise check stays set and that branch fires just once.
	/// </summary>
	IEnumerator resetCheck(){

		audi.Play();

		yield return new WaitForSeconds (1);

		check = false;
	}

	void OnTriggerEnter2D(Collider2D other){

		if (check == false && other.gameObject.layer == 24) {

			// Any one of these three components in the parent chain qualifies; other layer-24
			// contacts do nothing.
			if (other.GetComponentInParent (typeof(swordscript)) ||  other.GetComponentInParent (typeof(poingscript)) ||other.GetComponentInParent (typeof(movingplayer))) {


				check = true;
				if(recover)
					StartCoroutine (resetCheck ());


				GameObject go;
				// The red tint and bloody copy need a SpriteRenderer here. The copy is parented to
				// this part, so it follows the part and goes when the part is destroyed.
				if (GetComponent (typeof(SpriteRenderer))) {
					(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).color = new Color (0.9f, 0f, 0f, 1f);

					if (GetComponentInParent (typeof(enemyScript)) && (GetComponentInParent (typeof(enemyScript)) as enemyScript).bloody) {
						go = Instantiate((GetComponentInParent (typeof(enemyScript)) as enemyScript).bloody.gameObject, transform.position, Quaternion.identity) as GameObject;
						go.transform.parent = transform;

					
						go.SetActive (true);


					}
				}
			// lasthit is taken from the first match in this order; if none matches, the earlier
			// lasthit stays.
			if(other.GetComponentInParent (typeof(swordscript)))
				(GetComponentInParent (typeof(enemyScript)) as enemyScript).lasthit = (other.GetComponentInParent (typeof(swordscript)) as swordscript).playerparent;
				else if(other.GetComponentInParent (typeof(movingplayer)))
				(GetComponentInParent (typeof(enemyScript)) as enemyScript).lasthit = (other.GetComponentInParent (typeof(movingplayer)) as movingplayer).gameObject;
				else if(other.GetComponentInParent (typeof(bullet)))
					(GetComponentInParent (typeof(enemyScript)) as enemyScript).lasthit = (other.GetComponentInParent (typeof(bullet)) as bullet).playerparent;
				

				(GetComponentInParent (typeof(enemyScript)) as enemyScript).health= (GetComponentInParent (typeof(enemyScript)) as enemyScript).health-healthdamage;
				// The blood burst is left unparented so it survives erase destroying this part.
				GameObject bloodPrefab = (GetComponentInParent (typeof(enemyScript)) as enemyScript).blood;

				GameObject bloodEffect = Instantiate(bloodPrefab, transform.position, Quaternion.identity) as GameObject;
				bloodEffect.transform.parent = null;
				
				
				bloodEffect.SetActive (true);
				(bloodEffect.GetComponent (typeof(ParticleSystem)) as ParticleSystem).Play ();

				if (erase)
					Destroy (gameObject);
			} 
		} else



		if (other.GetComponentInParent (typeof(bullet))
			&& (other.GetComponentInParent (typeof(bullet)) as bullet).playerparent != null && (other.GetComponentInParent (typeof(bullet)) as bullet).playerparent.GetComponent (typeof(movingplayer))) {

			// Setting check here also holds off layer-24 hits until resetCheck clears it.
			check = true;
			if(recover)
				StartCoroutine (resetCheck ());

			GameObject go;
			if (GetComponent (typeof(SpriteRenderer))) {
				(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).color = new Color (0.9f, 0f, 0f, 1f);

				if (GetComponentInParent (typeof(enemyScript)) && (GetComponentInParent (typeof(enemyScript)) as enemyScript).bloody) {
					go = Instantiate((GetComponentInParent (typeof(enemyScript)) as enemyScript).bloody.gameObject, transform.position, Quaternion.identity) as GameObject;
					go.transform.parent = transform;

					
					go.SetActive (true);


				}
			}
			(GetComponentInParent (typeof(enemyScript)) as enemyScript).lasthit = (other.GetComponentInParent (typeof(bullet)) as bullet).playerparent;
			(GetComponentInParent (typeof(enemyScript)) as enemyScript).health= (GetComponentInParent (typeof(enemyScript)) as enemyScript).health-healthdamage;
			GameObject bloodPrefab = (GetComponentInParent (typeof(enemyScript)) as enemyScript).blood;
		
			GameObject bloodEffect = Instantiate(bloodPrefab, transform.position, Quaternion.identity) as GameObject;
			bloodEffect.transform.parent = null;


			bloodEffect.SetActive (true);
			(bloodEffect.GetComponent (typeof(ParticleSystem)) as ParticleSystem).Play ();

			if (erase)
				Destroy (gameObject);
		}
	}
}
