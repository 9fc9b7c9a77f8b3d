/*
 * DisableAnimator switches off this object's Animator so it stops driving the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class shutdownAnimator : MonoBehaviour {
    public void DisableAnimator()
    {
        GetComponent<Animator>().enabled = false;
    }
}
