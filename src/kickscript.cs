/*
 * Handles trigger contacts against swords and shields. A contact on layer 24 from an object with a
 * different tag plays sfx1. If that sword's swordscript has parad set, or its owner is attacking,
 * the owner's held sword is hidden and a loose physics copy is thrown. A contact on layer 30 from
 * a shieldscript with parad set starts the owner's stoppary coroutine. The cool flag lets at most
 * one contact be handled per 0.2 second window; it is cleared in OnEnable and by decool.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;

[Serializable]
public class kickscript : MonoBehaviour
{
	public ParticleSystem ps;
	/// <summary>
	/// While true, OnTriggerEnter2D ignores every contact; decool clears it.
	/// </summary>
	private bool cool;
	
    public AudioSource sfx1;
    public AudioSource sfx2;
	
	public virtual void  OnEnable ()
	{
		// If the object was deactivated during the window, decool never finished, so resetting
		// here keeps the trigger from staying locked.
		cool = false ;
	}
	
	public virtual void  OnTriggerEnter2D ( Collider2D  other  )
	{
		if (cool==false) {
			// The lock is taken before any tag or layer check, so even a contact that is then
			// ignored starts a 0.2 second window.
			cool = true ;
			StartCoroutine(decool());
			// Only layer 24 colliders belonging to another tag count as a sword hit.
			if (other.gameObject.tag != this.gameObject.tag && other.gameObject.layer == 24) {
                sfx1.Play();
				if (other.GetComponentInParent(typeof(swordscript)) ) {
					// swordOwner is the player holding the hit sword; its epee and animobject are
					// changed in both branches below.
					movingplayer swordOwner = (other.GetComponentInParent(typeof(swordscript)) as swordscript).parentmovingplayer;
					GameObject epee = null;
					// With parad set, the thrown copy is pushed away from this object; otherwise,
					// if the owner is attacking, it is launched straight up.
					if ((other.GetComponentInParent(typeof(swordscript)) as swordscript).parad == true) {
						ps.Play ();
						swordOwner.animobject.GetComponent<Animator>().SetTrigger("throwing");
						// The held sword is hidden first, so the clone starts inactive and stays
						// hidden until every component below is configured.
						swordOwner.epee.SetActive (false);
						epee = Instantiate (swordOwner.epee, swordOwner.epee.transform.position, Quaternion.identity) as GameObject;
						(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<BoxCollider2D>().enabled = false;
						(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<CircleCollider2D>().enabled = false;
						epee.transform.parent = null;
						// Without a parent, this sets the world scale directly.
						epee.transform.localScale = new Vector3 (1, 1, 0.2f);
						if ((epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<Animator>()) {
							(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<Animator>().enabled = true;
						}
						// fullcollider is moved to layer 0 and made solid, so the dropped sword
						// collides with the level instead of acting as a trigger.
						if ((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider != null) {
							(epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.layer = 0;
							(epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.SetActive (true);
							((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.GetComponent<BoxCollider2D>()).isTrigger = false;
							((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.GetComponent<CircleCollider2D>()).isTrigger = false;
							((epee.gameObject.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D)).enabled = true;

						}
						((epee.GetComponent(typeof(swordscript)) as swordscript).swordte.GetComponent(typeof(swordtestingcolliders)) as swordtestingcolliders).gameObject.SetActive (true);
						// Activation happens last, so physics sees the clone only in its final
						// setup.
						epee.gameObject.SetActive (true);
						((epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)).gravityScale = 1;
						((epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)).mass = 0.2f;
						// The push is this object's offset to the sword, not normalized. A sword 1
						// unit to the right gets force (100, 0); one 2 units away gets twice that.
						var vecteur = new Vector3 ((epee.transform.position.x - this.transform.position.x), epee.transform.position.y - this.transform.position.y, 0);
						(epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce (vecteur * 100);
					}
                    else if (swordOwner.attackstate == true) {
                        // This branch also plays sfx2, and its force of (0, 500) ignores where the
                        // sword is relative to this object.
                        sfx2.Play();
						ps.Play ();
						swordOwner.animobject.GetComponent<Animator>().SetTrigger("throwing");
						swordOwner.epee.SetActive (false);
						epee = Instantiate (swordOwner.epee, swordOwner.epee.transform.position, Quaternion.identity) as GameObject;
						(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<BoxCollider2D>().enabled = false;
						(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<CircleCollider2D>().enabled = false;
						epee.transform.parent = null;
						epee.transform.localScale = new Vector3 (1, 1, 0.2f);
						if (((epee.GetComponent(typeof(swordscript))) as swordscript).repee.GetComponent<Animator>()) {
							(epee.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent<Animator>().enabled = true;
						}
						if ((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider != null) {
							(epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.layer = 0;
							(epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.SetActive (true);
							((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.GetComponent<BoxCollider2D>()).isTrigger = false;
							((epee.gameObject.GetComponent(typeof(swordscript)) as swordscript).fullcollider.GetComponent<CircleCollider2D>()).isTrigger = false;
							((epee.gameObject.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D)).enabled = true;
						}
						((epee.GetComponent(typeof(swordscript)) as swordscript).swordte.GetComponent(typeof(swordtestingcolliders)) as swordtestingcolliders).gameObject.SetActive (true);
						epee.gameObject.SetActive (true);
						((epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)).gravityScale = 1;
						((epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)).mass = 0.2f;
						(epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce (new Vector2(0, 500));
					}
				}
			}
			// The shield check runs separately from the sword branch and does not compare tags.
			if (other.gameObject.layer == 30 && (other.GetComponentInParent(typeof(shieldscript)) as shieldscript) != null) {
				if ((other.GetComponentInParent(typeof(shieldscript)) as shieldscript).parad == true) {
					// The coroutine runs on this component, so it stops if this object is
					// deactivated.
					StartCoroutine (((other.GetComponentInParent(typeof(movingplayer)) as movingplayer).stoppary ()));
					ps.Play ();
				}	
			}
		} 
	}
	
	public virtual IEnumerator   decool ()
	{
		// This length is the lockout window between handled contacts.
		yield return new WaitForSeconds (.2f);
		cool = false ;
	}

}
