/*
 * On start, opens url and then loads scene index 0.
 */
using UnityEngine;

public class linkopener : MonoBehaviour {

	public string url;

	void Start () {

		Application.OpenURL (url);
		Application.LoadLevel (0);
	}
	}
