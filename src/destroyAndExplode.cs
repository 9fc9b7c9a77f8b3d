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
		// Fires only for a collider that carries ramasse and sits under a movingplayer.
		if ((bool)(UnityEngine.Object)((ramasse)((UnityEngine.Component)other).GetComponent(typeof(ramasse))) && (bool)(UnityEngine.Object)((movingplayer)((UnityEngine.Component)other).GetComponentInParent(typeof(movingplayer))))
		{
			// Unparented first, so the effect is no longer a child of the enemy when its health
			// drops to 0.
			lava.transform.parent = null;
			lava.SetActive(true);
			((ParticleSystem)lava.GetComponent(typeof(ParticleSystem))).Play();
			((enemyScript)((UnityEngine.Component)this).GetComponentInParent(typeof(enemyScript))).health = 0;
		}
	}

	public virtual void Main()
	{
	}
}
