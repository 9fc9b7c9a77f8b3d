/*
 * Reacts only to the first hit: a layer-24 collider with a different tag, carrying a swordscript
 * above it or a bullet. That hit spawns ps as a child, takes 5 health from the parent enemy, plays
 * sfx and sets check.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class dragonScale : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject ps;

	private enemyScript parentscript;

	private object check;

	public UnityEngine.AudioSource sfx;

	public dragonScale()
	{
	}

	public virtual void Start()
	{
		// Cached here, so Start must run before the first hit.
		parentscript = (enemyScript)GetComponentInParent(typeof(enemyScript));
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		// After the first hit sets check true, every later trigger is ignored.
		if (!RuntimeServices.ToBool(check) && other.gameObject.layer == 24 && other.gameObject.tag != gameObject.tag)
			if ((swordscript)other.GetComponentInParent(typeof(swordscript)) || (bullet)other.GetComponent(typeof(bullet)))
			{
				GameObject hitEffect = (GameObject)UnityEngine.Object.Instantiate(ps, transform.position, Quaternion.identity);
				hitEffect.SetActive(true);
				hitEffect.transform.parent = transform;
				// Keeps x and y and sets local z to -3.
				hitEffect.transform.localPosition = hitEffect.transform.localPosition = new Vector3(hitEffect.transform.localPosition.x, hitEffect.transform.localPosition.y, -3);
				parentscript.health = parentscript.health - 5;
				sfx.Play();
				check = true;
			}
	}

	public virtual void Main()
	{
	}
}
