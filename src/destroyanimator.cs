/*
 * Removes this object's Animator component whenever DestroyAnimator is called.
 */
using System;
using UnityEngine;

[Serializable]
public class destroyanimator : UnityEngine.MonoBehaviour
{
	public destroyanimator()
	{
	}

	public virtual void DestroyAnimator()
	{
		UnityEngine.Object.Destroy((Animator)GetComponent(typeof(Animator)));
	}

	public virtual void Main()
	{
	}
}
