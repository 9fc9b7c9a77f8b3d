using UnityEngine;

/// <summary>
/// It declares no members and serves only as an attachable component type.
/// </summary>
public class tentacScript : MonoBehaviour {

}
