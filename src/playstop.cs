/*
 * Every frame, disables the movingplayer on this object while time scale is zero and re-enables it
 * otherwise.
 */
using System;
using UnityEngine;
using Rewired;

[Serializable]
public class playstop : MonoBehaviour
{
	public virtual void  Update (  )
	{
		if (Time.timeScale == 0)
			(GetComponent(typeof(movingplayer)) as movingplayer).enabled = false;
		else
			(GetComponent(typeof(movingplayer)) as movingplayer).enabled = true;
		
	}

}
