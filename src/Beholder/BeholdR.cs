/*
 * Declares an empty component that runs in edit mode and requires a Camera on its GameObject.
 */
using UnityEngine;


namespace Beholder {
    [ExecuteInEditMode]
    [RequireComponent(typeof(Camera))]
    public class BeholdR : MonoBehaviour {
    }
}
