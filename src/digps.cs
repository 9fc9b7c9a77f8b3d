/*
 * Emits particles from ps while a trigger overlaps this object. On contact with a "bord" zone, it
 * stores a unit direction toward that zone in the parent enemy's moveVector.
 */
using System;
using UnityEngine;

[Serializable]
public class digps : UnityEngine.MonoBehaviour
{
	private UnityEngine.Collider2D col;

	public UnityEngine.ParticleSystem ps;

	public digps()
	{
	}

	public virtual void OnTriggerStay2D(UnityEngine.Collider2D other)
	{
		// Only the latest overlapping collider is kept, and exit clears it only when it matches.
		col = other;
		// if it is the enemy moving zone, memorize value for enemy class
		if (other.gameObject.tag == "bord")
			((enemyScript)GetComponentInParent(typeof(enemyScript))).moveVector = new Vector2(other.transform.position.x - transform.position.x, other.transform.position.y - transform.position.y).normalized;
	}

	public virtual void OnTriggerExit2D(UnityEngine.Collider2D other)
	{
		if (col == other)
			col = null;
	}

	public virtual void Update()
	{
		if (col != null)
			ps.enableEmission = true;
		else
			ps.enableEmission = false;
	}

	public virtual void Main()
	{
	}
}
