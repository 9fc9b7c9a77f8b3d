/*
 * Draws one row of 11 numbered buttons near the bottom of the screen and loads the scene whose
 * number matches the clicked button.
 */
using System;
using UnityEngine;

[Serializable]
public class VPSceneSelect : UnityEngine.MonoBehaviour
{
	public int VPselGridInt;

	public string[] VPselStrings;

	public VPSceneSelect()
	{
		// Starting at -1 leaves no button selected, so no scene loads until a click.
		VPselGridInt = -1;
		VPselStrings = new string[]{"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11"};
	}

	public virtual void OnGUI()
	{
		// The grid is 300 wide, centred, and placed at 90% of screen height. With 11 columns it
		// forms a single row. Index 0 to 10 maps to Scene1 to Scene11, so index 4 loads Scene5.
		VPselGridInt = GUI.SelectionGrid(new Rect(Screen.width / 2 - 150, Screen.height * 0.9f, 300, 50), VPselGridInt, VPselStrings, 11);
		if (VPselGridInt == 0)
			UnityEngine.Application.LoadLevel("Scene1");
		if (VPselGridInt == 1)
			UnityEngine.Application.LoadLevel("Scene2");
		if (VPselGridInt == 2)
			UnityEngine.Application.LoadLevel("Scene3");
		if (VPselGridInt == 3)
			UnityEngine.Application.LoadLevel("Scene4");
		if (VPselGridInt == 4)
			UnityEngine.Application.LoadLevel("Scene5");
		if (VPselGridInt == 5)
			UnityEngine.Application.LoadLevel("Scene6");
		if (VPselGridInt == 6)
			UnityEngine.Application.LoadLevel("Scene7");
		if (VPselGridInt == 7)
			UnityEngine.Application.LoadLevel("Scene8");
		if (VPselGridInt == 8)
			UnityEngine.Application.LoadLevel("Scene9");
		if (VPselGridInt == 9)
			UnityEngine.Application.LoadLevel("Scene10");
		if (VPselGridInt == 10)
			UnityEngine.Application.LoadLevel("Scene11");
	}

	public virtual void Main()
	{
	}
}
