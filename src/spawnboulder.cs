/*
 * Keeps one live copy of the boulder template while enabled. Each enable clones the template,
 * active, at the template's position. Disable destroys that copy if it still exists.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class spawnboulder : MonoBehaviour
{
	public GameObject boulder;
	GameObject newboulder;

	public virtual void OnEnable()
	{
		newboulder = (GameObject)UnityEngine.Object.Instantiate(boulder, boulder.transform.position, Quaternion.identity);
		newboulder.SetActive(true);
	}

	public virtual void OnDisable()
	{
		if (newboulder)
		{
			UnityEngine.Object.Destroy(newboulder);
		}
	}
}
