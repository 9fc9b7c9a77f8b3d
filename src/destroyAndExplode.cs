/*
 * When a ramasse collider under a movingplayer enters, this plays the lava effect and sets the
 * parent enemy's health to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyAndExplode : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject lava;

	public destroyAndExplode()
	{
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		if ((ramasse)other.GetComponent(typeof(ramasse)) && (movingplayer)other.GetComponentInParent(typeof(movingplayer)))
		{
			// Unparented so the effect stops following this enemy's transform.
			lava.transform.parent = null;
			lava.SetActive(true);
			((ParticleSystem)lava.GetComponent(typeof(ParticleSystem))).Play();
			((enemyScript)GetComponentInParent(typeof(enemyScript))).health = 0;
		}
	}

	public virtual void Main()
	{
	}
}
