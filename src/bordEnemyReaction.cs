using System;
using UnityEngine;

[Serializable]
public class bordEnemyReaction : UnityEngine.MonoBehaviour
{
	public bordEnemyReaction()
	{
	}

	/// <summary>
	/// Reversing both moveVector and the live velocity turns the enemy back at once. The enemy
	/// needs a Rigidbody2D on its object.
	/// </summary>
	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		if (((UnityEngine.Component)other).gameObject.tag == "bord" && (bool)(UnityEngine.Object)((enemyScript)((UnityEngine.Component)this).GetComponentInParent(typeof(enemyScript))))
		{
			enemyScript enemyScript = (enemyScript)((UnityEngine.Component)this).GetComponentInParent(typeof(enemyScript));
			enemyScript.moveVector = -enemyScript.moveVector;
			((Rigidbody2D)((UnityEngine.Component)enemyScript).gameObject.GetComponent(typeof(Rigidbody2D))).velocity = -((Rigidbody2D)((UnityEngine.Component)enemyScript).gameObject.GetComponent(typeof(Rigidbody2D))).velocity;
		}
	}

	public virtual void Main()
	{
	}
}
