using UnityEngine;

/// <summary>
/// Eases the camera toward stage i: position toward Vn[i] and orthographic size toward Size[i],
/// both by a deltaTime lerp each frame. Triggers change i and then call changingI, which turns
/// every trigger off; Update then reactivates triggers[i].
/// </summary>
public class ChangeCameraVector3 : MonoBehaviour {
	public int i;
	public Vector3[] Vn;
	public float[] Size;

	public GameObject[] triggers;
	// Update is called once per frame
	void Update () {
		triggers[i].SetActive(true);

		if (this.transform.position != Vn[i])
		{
			transform.position = Vector3.Lerp(this.transform.position, Vn[i], Time.deltaTime);
		}
		if (GetComponent<Camera>().orthographicSize != Size[i])
		{
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, Size[i], Time.deltaTime);
		}

	}

	public void changingI()
	{
		for (int i = 0; i < triggers.Length; i++)
		{
			if (triggers[i] != null)
			{
				triggers[i].SetActive(false);
			}
		}
	}
}
