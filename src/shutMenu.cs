/*
 * Calling go deactivates object a after t seconds, through a coroutine on this component.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class shutMenu : MonoBehaviour
{
	public GameObject a;
	public float t;

	public virtual void go()
	{
		StartCoroutine_Auto(shut());
	}

	public virtual IEnumerator shut()
	{
		yield return new WaitForSeconds(t);
		a.SetActive(false);
	}
}
