/*
 * Destroys its own GameObject a tenth of a second after any level finishes loading.
 */
using UnityEngine;
using System.Collections;

public class OnLevelWasLoadedDestroy : MonoBehaviour
{

	void OnLevelWasLoaded ()
    {
        StartCoroutine(destroy());
	}

    IEnumerator destroy()
    {
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
}
