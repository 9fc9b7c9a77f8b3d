using UnityEngine;

public class sizefond : MonoBehaviour {

	public Camera cam;



	
	// Update is called once per frame
	void Update () {

        // Scale follows zoom, so an orthographic size of 5 gives a scale of 1.
        float scale = cam.orthographicSize * 0.2f;

        transform.localScale = new Vector3(scale, scale, scale);
	
	}
}
