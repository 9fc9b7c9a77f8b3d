/*
 * Holds one GameObject reference, GO, set in the inspector, with no logic.
 */
using UnityEngine;

public class neededtofind : MonoBehaviour {


    public GameObject GO;


}
