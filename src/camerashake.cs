using UnityEngine;

/// <summary>
/// Shakes the camera while shake is set (WavesController sets it while a boss arrives).
/// </summary>
[System.Serializable]
public class camerashake : MonoBehaviour {
	public bool shake;
	public float amount = 0.3f;
	private Vector3 offset;

	public virtual void LateUpdate () {
		// Last frame's offset is taken back first, so the camera keeps the place other scripts give it.
		transform.position -= offset;
		offset = shake ? new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0) : Vector3.zero;
		transform.position += offset;
	}
}
