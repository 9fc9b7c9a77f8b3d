using UnityEngine;

[System.Serializable]
public class FlagCtrl : MonoBehaviour {
//when a player touches this flag
	void OnCollisionEnter2D (Collision2D other)
	{
	   	// GetComponentInParent also finds a movingplayer on a parent, so any child collider of a
	   	// player counts.
	   	if(other.gameObject.GetComponentInParent(typeof(movingplayer))){
			//this one has the flag
			other.gameObject.GetComponentInParent<movingplayer>().getflag = true;
			//flag is destroyed
			Destroy(gameObject);
			}
	}
}
