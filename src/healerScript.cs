/*
 * Makes a trigger area into a reusable pickup. Ten seconds after start, it plays its particles and
 * enables its circle collider. A movingplayer that touches it then gets a heal coroutine, or an
 * armour coroutine when armour is set. Using the pickup disables the collider and particles, and
 * cycle turns them back on after secwait seconds, which is 30 by default.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class healerScript : MonoBehaviour
{
	public ParticleSystem[] ps;
	public AudioSource sfx;
	int pref;
	public float secwait;
	public bool armour;

	public healerScript()
	{
		secwait = 30f;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(10f);
		foreach (ParticleSystem p in ps)
		{
			p.Play();
		}
		((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = true;
	}

	public virtual void OnTriggerEnter2D(Collider2D go)
	{
		if (((movingplayer)go.GetComponent(typeof(movingplayer))))
		{
			// A heal is only given to a player whose deathcount is above 0; armour pickups skip
			// that check.
			if (((movingplayer)go.GetComponent(typeof(movingplayer))).deathcount > 0 || armour)
			{
				((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = false;
				if (!armour)
				{
					StartCoroutine_Auto(((movingplayer)go.GetComponent(typeof(movingplayer))).heal());
				}
				else
				{
					StartCoroutine_Auto(((movingplayer)go.GetComponent(typeof(movingplayer))).armour());
				}
				foreach (ParticleSystem p in ps)
				{
					p.Stop();
				}
				sfx.Play();
				StartCoroutine_Auto(cycle());
			}
		}
	}

	public virtual IEnumerator cycle()
	{
		yield return new WaitForSeconds(secwait);
		foreach (ParticleSystem p in ps)
		{
			p.Play();
		}
		((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = true;
	}
}
