/*
 * When this trigger meets a "bord" collider, the parent enemy turns back.
 */
using System;
using UnityEngine;

[Serializable]
public class bordEnemyReaction : UnityEngine.MonoBehaviour
{
	public bordEnemyReaction()
	{
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		// Objects with no enemyScript on or above them are ignored.
		if (other.gameObject.tag == "bord" && (enemyScript)GetComponentInParent(typeof(enemyScript)))
		{
			enemyScript enemyScript = (enemyScript)GetComponentInParent(typeof(enemyScript));
			// Both the stored direction and the current velocity are negated, so (1,0) becomes
			// (-1,0).
			enemyScript.moveVector = -enemyScript.moveVector;
			((Rigidbody2D)enemyScript.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = -((Rigidbody2D)enemyScript.gameObject.GetComponent(typeof(Rigidbody2D))).velocity;
		}
	}

	public virtual void Main()
	{
	}
}
