/*
 * On start, detaches the object from its parent and makes its Rigidbody2D a simulated body, with
 * gravity slightly above normal and an initial velocity of (1, 1).
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class wakeuprigids : MonoBehaviour
{
	public virtual void Start()
	{
		transform.parent = null;
		((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).WakeUp();
		((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).isKinematic = false;
		((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).gravityScale = 1.01f;
		((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).velocity = new Vector3(1f, 1f, 0f);
	}
}
