/*
 * Inside this trigger, an AI-driven movingplayer gets dashcooldown and allowspeed set true, and
 * leaving sets both false. Players whose AI flag is false are untouched.
 */
using System;
using UnityEngine;
using Rewired;
using XInputDotNetPure;

[Serializable]
public class disabledash : UnityEngine.MonoBehaviour
{
	public disabledash()
	{
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		// GetComponentInParent also finds a movingplayer on any ancestor of the collider.
		if ((movingplayer)other.GetComponentInParent(typeof(movingplayer)) && ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).AI)
		{
			((movingplayer)other.GetComponentInParent(typeof(movingplayer))).dashcooldown = true;
			((movingplayer)other.GetComponentInParent(typeof(movingplayer))).allowspeed = true;
		}
	}

	public virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
	{
		// Exit always sets false; it does not restore values held before entry.
		if ((movingplayer)other.GetComponentInParent(typeof(movingplayer)) && ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).AI)
		{
			((movingplayer)other.GetComponentInParent(typeof(movingplayer))).allowspeed = false;
			((movingplayer)other.GetComponentInParent(typeof(movingplayer))).dashcooldown = false;
		}
	}

	public virtual void Main()
	{
	}
}
