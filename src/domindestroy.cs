/*
 * Destroys any collider entering the trigger that is not part of a player, and spawns and
 * activates a copy of ps where it was.
 */
using UnityEngine;

[System.Serializable]
public class domindestroy : MonoBehaviour{

	public GameObject ps;
	
		public virtual void  OnTriggerEnter2D ( Collider2D other   ){
		
		if (other.GetComponent<movingplayer>() == null && other.GetComponentInParent<movingplayer>() == null) {
		
		GameObject effect = (GameObject)Instantiate(ps,other.gameObject.transform.position,Quaternion.identity);
		effect.SetActive(true);
		
		Destroy(other.gameObject);
		
		}
		
		
		}
}
