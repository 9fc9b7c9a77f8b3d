/*
 * Each time the component is enabled, it waits t seconds (3 by default), then updates the parent
 * movingplayer: it sets thunder, zeroes gravity, stops the pp particles and sets the animator
 * speed back to 1. It then disables itself, so the next OnEnable starts a fresh timer.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class resetthunder : MonoBehaviour
{
	public GameObject pp;
	public float t;

	public resetthunder()
	{
		t = 3f;
	}

	public virtual void OnEnable()
	{
		StartCoroutine_Auto(reset());
	}

	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(t);
		movingplayer mov = (movingplayer)GetComponentInParent(typeof(movingplayer));
		mov.thunder = true;
		// Assigning constraints replaces every flag, so afterwards only rotation stays frozen.
		if (((Rigidbody2D)mov.gameObject.GetComponent(typeof(Rigidbody2D))))
		{
			((Rigidbody2D)mov.gameObject.GetComponent(typeof(Rigidbody2D))).gravityScale = 0f;
			((Rigidbody2D)mov.GetComponent(typeof(Rigidbody2D))).constraints = RigidbodyConstraints2D.FreezeRotation;
		}
		((ParticleSystem)pp.GetComponent(typeof(ParticleSystem))).Stop();
		((Animator)mov.animobject.GetComponent(typeof(Animator))).speed = 1f;
		enabled = false;
	}
}
