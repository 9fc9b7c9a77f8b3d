using UnityEngine;

/// <summary>
/// Sits in the fighter's children and names the fighter's material. Its string form is that name,
/// which is also the Resources prefab of the shield pick-up effect loaded by shieldramasse.
/// </summary>
[System.Serializable]
public class materialscript : MonoBehaviour {
	public string material;

	public override string ToString () {
		return material;
	}
}
