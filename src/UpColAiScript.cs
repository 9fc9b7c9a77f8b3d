/*
 * Trigger zone that steers AI movingplayer objects: entering may raise GoUp and always records
 * this zone as uptarget, while leaving clears GoUp.
 */
using UnityEngine;

public class UpColAiScript : MonoBehaviour {
	public bool needflag;
	void OnTriggerEnter2D(Collider2D other){
		if(other.GetComponentInParent(typeof(movingplayer)) && (other.GetComponentInParent(typeof(movingplayer)) as movingplayer).AI==true){
			// With needflag set, GoUp is raised only when the player has caryflag or getflag;
			// uptarget is assigned either way.
			if(needflag==false)
				(other.GetComponentInParent(typeof(movingplayer)) as movingplayer).GoUp=true;
			else{
				if((other.GetComponentInParent(typeof(movingplayer)) as movingplayer).caryflag == true || (other.GetComponentInParent(typeof(movingplayer)) as movingplayer).getflag == true)
					(other.GetComponentInParent(typeof(movingplayer)) as movingplayer).GoUp=true;
				
			}

			(other.GetComponentInParent(typeof(movingplayer)) as movingplayer).uptarget = gameObject;
	}

}

	/// <summary>
	/// Clears GoUp for any AI player that leaves, even one this zone never raised it for.
	/// </summary>
	void OnTriggerExit2D(Collider2D other){
		if(other.GetComponentInParent(typeof(movingplayer)) && (other.GetComponentInParent(typeof(movingplayer)) as movingplayer).AI==true)
			(other.GetComponentInParent(typeof(movingplayer)) as movingplayer).GoUp=false;

	}
	}
