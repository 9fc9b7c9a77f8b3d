/*
 * Repels players whose tag differs from this object's tag: while they are inside, each physics
 * step pushes them away from the centre with force speedpulse.
 */
using UnityEngine;

[System.Serializable]
public class pulsespawn : MonoBehaviour{

	
	public float speedpulse;
	
		public virtual void  OnTriggerStay2D ( Collider2D other   ){
	
	if (other.gameObject.GetComponent<movingplayer>() && other.GetComponent<movingplayer>().tagbody != this.gameObject.tag)	 other.GetComponent<Rigidbody2D>().AddForce((other.transform.position - transform.position).normalized *speedpulse);
	
	}
	
		public virtual void  OnTriggerExit2D ( Collider2D other   ){
		// On leaving, velocity drops to a hundredth, so 8 units per second becomes 0.08.
		if (other.gameObject.GetComponent<movingplayer>() && other.GetComponent<movingplayer>().tagbody != this.gameObject.tag)	 other.GetComponent<Rigidbody2D>().velocity = other.GetComponent<Rigidbody2D>().velocity/100;
	}
}
