/*
 * Each time it is enabled, enables this object's DynamicLight and rebuilds it after a frame. About
 * a second later it disables the light unless the shadows preference is 0, which is also what an
 * unset key reads as.
 */
using System.Collections;
using UnityEngine;

public class lightManager : MonoBehaviour
{
    // Use this for initialization
    void OnEnable()
    {
        StartCoroutine(manage());
    }


    IEnumerator manage()
    {
            GetComponent<DynamicLight>().enabled = true;
            yield return new WaitForEndOfFrame();
            GetComponent<DynamicLight>().Rebuild();
            yield return new WaitForSeconds(1f);
            yield return new WaitForEndOfFrame();
            if (PlayerPrefs.GetInt("shadows") == 0)
            {
            }
            else
            {
                GetComponent<DynamicLight>().enabled = false;
            }
    }
}
