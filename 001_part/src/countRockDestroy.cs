using UnityEngine;

/// <summary>
/// Counts the rocks (rockm4) that hit this object; past 8 hits rockm4 calls dstr, which breaks it
/// with the ps effect.
/// </summary>
[System.Serializable]
public class countRockDestroy : MonoBehaviour {
	public int i;
	public GameObject ps;

	public virtual void dstr () {
		// Detaching first keeps the effect alive after the object is destroyed.
		ps.transform.parent = null;
		ps.SetActive(true);
		ps.GetComponent<ParticleSystem>().Play();
		Destroy(gameObject);
	}
}
