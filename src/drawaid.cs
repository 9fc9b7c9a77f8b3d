/*
 * Draws a translucent red plane in the editor at depth zaxis.
 */
using UnityEngine;

public class drawaid : MonoBehaviour {
	
	[Range(0,-15)]
	public float zaxis;
	
	void OnDrawGizmos()
	{
		 Gizmos.color = new Color(1, 0, 0, 0.5F);
        Gizmos.DrawCube(new Vector3(0, 0, zaxis), new Vector3 (1000,1000,.01f));
	}
}
