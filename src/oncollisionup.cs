/*
 * Lets a player climb while inside this trigger: entering sets setgrimpe and copies this object's
 * scale flag into climbscale, and leaving clears setgrimpe and accrocheY. Only colliders whose own
 * object has a movingplayer count, not child colliders.
 */
using System;
using UnityEngine;
using Rewired;

[Serializable]
public class oncollisionup : MonoBehaviour
{
	public bool scale;
	public virtual void  OnTriggerEnter2D ( Collider2D  other  )
	{
		if ((other.gameObject.GetComponent(typeof(movingplayer)) as movingplayer) != null) {
			(other.gameObject.GetComponent(typeof(movingplayer)) as movingplayer).setgrimpe = true;
			(other.gameObject.GetComponent(typeof(movingplayer)) as movingplayer).climbscale = this.scale;
		}
	}
	
	public virtual void  OnTriggerExit2D ( Collider2D  other2  )
	{
		if ((other2.gameObject.GetComponent(typeof(movingplayer)) as movingplayer) != null) {
			(other2.gameObject.GetComponent(typeof(movingplayer)) as movingplayer).setgrimpe = false;
			(other2.gameObject.GetComponent(typeof(movingplayer)) as movingplayer).accrocheY = false;
		}
	}
	
}
