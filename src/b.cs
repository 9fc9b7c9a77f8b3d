/*
 * Lets number keys 1 to 8 load build scenes by index, skipping any menu.
 */
using System;
using UnityEngine;

[Serializable]
public class b : UnityEngine.MonoBehaviour
{
	public b()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Key N loads index N-1, so pressing 3 loads scene index 2. Keys 9 and 0 do nothing.
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha1)) { UnityEngine.Application.LoadLevel(0); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha2)) { UnityEngine.Application.LoadLevel(1); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha3)) { UnityEngine.Application.LoadLevel(2); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha4)) { UnityEngine.Application.LoadLevel(3); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha5)) { UnityEngine.Application.LoadLevel(4); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha6)) { UnityEngine.Application.LoadLevel(5); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha7)) { UnityEngine.Application.LoadLevel(6); }
		if (UnityEngine.Input.GetKeyDown(KeyCode.Alpha8)) { UnityEngine.Application.LoadLevel(7); }
	}

	public virtual void Main()
	{
	}
}
