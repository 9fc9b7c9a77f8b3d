/*
 * Plays a mine's life as one coroutine: sfx[0] at start, then after timeInactive the sfx[1] and
 * pss[1] warning, then after timeWarning the sfx[2] and pss[2] blast while the others stop. After
 * dureeExplosion it destroys this component; OnDisable then runs and destroys the whole object.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class minescript : MonoBehaviour
{
    public float timeInactive;
    public float timeWarning;
    public float dureeExplosion;
    public ParticleSystem[] pss;
    public AudioSource[] sfx;
    public minescript() : base()
    {
    }

    public virtual IEnumerator Start()
    {
        sfx[0].Play();
        yield return new WaitForSeconds(timeInactive);
        sfx[1].Play();
        pss[1].Play();
        yield return new WaitForSeconds(timeWarning);
        sfx[1].Stop();
        sfx[2].Play();
        pss[2].Play();
        pss[1].Stop();
        pss[0].Stop();
        yield return new WaitForSeconds(dureeExplosion);
        UnityEngine.Object.Destroy(this);
    }

    public virtual void OnDisable()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
