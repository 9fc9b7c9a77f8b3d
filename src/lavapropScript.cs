/*
 * Runs an endless fire cycle: wait a random 5 to 10 seconds, start the sound and particles, enable
 * col 0.4 s later, then after 3.5 s stop the sound, disable col and start the cycle again.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class lavapropScript : MonoBehaviour
{
    public GameObject col;
    public AudioSource fireSfx;
    public lavapropScript() : base()
    {
    }

    public virtual void Start()
    {
        cycle();
    }

    public virtual void cycle()
    {
        StartCoroutine(boucle());
    }

    public virtual IEnumerator boucle()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(5f, 10f));
        fireSfx.Play();
        ((ParticleSystem)GetComponent(typeof(ParticleSystem))).Play();
        yield return new WaitForSeconds(0.4f);
        col.SetActive(true);
        yield return new WaitForSeconds(3.5f);
        fireSfx.Stop();
        col.SetActive(false);
        cycle();
    }
}
