using UnityEngine;

/// <summary>
/// Counts the rocks (rockm4) that hit this object; past 8 hits rockm4 calls dstr, which breaks it.
/// </summary>
[System.Serializable]
public class countRockDestroy : MonoBehaviour {
	public int i;

	public virtual void dstr () {
		Destroy(gameObject);
	}
}
