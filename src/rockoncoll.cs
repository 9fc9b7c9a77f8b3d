/*
 * Destroys this object when it collides with a player whose movingplayer has AI set.
 */
using UnityEngine;

[System.Serializable]
public class rockoncoll : MonoBehaviour{

	
		public virtual void  OnCollisionEnter2D ( Collision2D other   ){
		if (other.gameObject.GetComponentInParent<movingplayer>() && other.gameObject.GetComponentInParent<movingplayer>().AI)Destroy(this.gameObject);
	}
}
