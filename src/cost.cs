using UnityEngine;

/// <summary>
/// Price of a shop perk in cells; perkmaster compares it with PlayerPrefs "cellsnb" and takes it
/// from there on purchase.
/// </summary>
[System.Serializable]
public class cost : MonoBehaviour {
	public int price;
}
