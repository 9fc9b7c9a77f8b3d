/*
 * After tf seconds, and then every tl seconds for as long as the coroutines run, plays ank and
 * enables elecsound. The resets coroutine turns elecsound off again telec seconds later.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class thundersound : MonoBehaviour
{
	public AudioSource ank;
	public AudioSource elecsound;
	public float tf;
	public float tl;
	public float telec;

	public thundersound()
	{
		tf = 1f;
		tl = 4f;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(tf);
		ank.Play();
		elecsound.enabled = true;
		StartCoroutine_Auto(resets());
		StartCoroutine_Auto(splay());
	}

	public virtual IEnumerator splay()
	{
		yield return new WaitForSeconds(tl);
		ank.Play();
		elecsound.enabled = true;
		StartCoroutine_Auto(resets());
		// splay and boucle start each other, which makes an endless loop with one new splay per
		// period.
		boucle();
	}

	public virtual void boucle()
	{
		StartCoroutine_Auto(splay());
	}

	public virtual IEnumerator resets()
	{
		yield return new WaitForSeconds(telec);
		elecsound.enabled = false;
	}
}
