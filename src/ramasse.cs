/*
 * Runs a pickup's lifecycle from the Start coroutine. After 0.1 seconds it marks itself started,
 * and in campaign mode with the "health magnet" preference set to 1 it starts homing toward
 * attractedobj. A frame later it enables its circle collider and canstop, and after about 36 more
 * seconds it shrinks and destroys itself. The first collision after canstop starts a loop that
 * freezes the pickup once it has almost stopped moving.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;

[Serializable]
public class ramasse : MonoBehaviour
{
	public bool started;
	public float speed = 1;
	public bool canstop;
	
	public int i;
	
	public Material mms;
	public Material sprite;
	public Material mmd;
	
	[HideInInspector]
	public Transform attractedobj;
	
	
	public ramasse[] otherregencomp;
	
	gamechooser mastergame;
	
	
	public virtual IEnumerator  Start ()
	{
		
		mms = Resources.Load("carreshield") as Material;
		sprite = Resources.Load("sprites") as Material;
		mmd = Resources.Load("carremetal") as Material;
		
		mastergame = (GameObject.Find ("mastergame").GetComponent(typeof(gamechooser)) as gamechooser);
		
		yield return new WaitForSeconds (.1f);
		
		started = true;
		
		// Homing starts only if attractedobj is already assigned at this moment; otherwise
		// attracted does nothing and is never rescheduled.
		if (mastergame.gametype == "campaign" && (PlayerPrefs.GetInt ("health magnet") == 1))
			attracted ();
		
		yield return new WaitForEndOfFrame ();
		
		// Collisions before this point do not start the settling loop.
		canstop = true;
		(this.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).enabled = true;
		
		yield return new WaitForSeconds (1);
		
		Vector3 initialSize = this.transform.localScale;
		yield return new WaitForSeconds (35);
		// Shrink subtracts a tenth of initialSize each of the 9 steps, so a tenth is left when the
		// pickup is destroyed.
		for (int i  =  1; i < 10; i++) {
			this.transform.localScale = this.transform.localScale - initialSize / 10;
			yield return new WaitForSeconds (0.05f);
		}
		GameObject.Destroy (this.gameObject);
	}

	public virtual IEnumerator  OnCollisionEnter2D (  )
	{
		if (canstop==true) {
			canstop = false;
			// The loop ends once the Rigidbody2D is gone. Destroy takes effect at the end of the
			// frame, so the check after the next wait exits.
			while ((this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)) {
				Vector3 pos1 = this.transform.position;
				yield return new WaitForSeconds (0.1f);
				Vector3 pos2 = this.transform.position;
				
				// Moving less than 0.05 on both axes within 0.1 seconds counts as settled.
				if (Mathf.Abs (pos1.x - pos2.x) < 0.05f && Mathf.Abs (pos1.y - pos2.y) < 0.05f) {
					if ((this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)) {
						(this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).isKinematic = true;
						GameObject.Destroy ((this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D));
					}
					(this.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).enabled = false;
				}	
			}
		}	
	}
	
	
	public virtual void attracted(){
		if(attractedobj){
			if((this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)){
				// Homing clears canstop so that a collision during the pull does not freeze the
				// pickup.
				canstop = false;
				// Force is added only below speed 5, which limits how fast the pull gets.
				// Rescheduling continues every 0.1 seconds while attractedobj is set, even after
				// the Rigidbody2D is removed.
				if((this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity.magnitude < 5)
					(this.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce((attractedobj.position-this.transform.position).normalized*50);
			}
			StartCoroutine(boucleattract());
		}
	}
	
	public virtual IEnumerator boucleattract(){
		yield return new WaitForSeconds(0.1f);
		attracted();
	}
	
}
