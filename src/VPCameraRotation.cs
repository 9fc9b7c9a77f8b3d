/*
 * Orbits this object around the world origin, about the vertical axis, at 25 degrees per second
 * whatever the frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class VPCameraRotation : UnityEngine.MonoBehaviour
{
	public VPCameraRotation()
	{
	}

	public virtual void Update()
	{
		transform.RotateAround(UnityEngine.Vector3.zero, UnityEngine.Vector3.up, 25 * UnityEngine.Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
