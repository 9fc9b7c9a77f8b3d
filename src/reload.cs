/*
 * While the public flag a is true, loads build scene 1 on every Update.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class reload : MonoBehaviour
{
	public bool a;

	public virtual void Update()
	{
		if (a)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene(1);
		}
	}
}
