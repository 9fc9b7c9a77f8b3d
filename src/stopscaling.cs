/*
 * Plays the soundshield clip on request, enabling the AudioSource first since a disabled source
 * does not play.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class stopscaling : MonoBehaviour
{
    public bool stop;

    public AudioSource soundshield;

    public stopscaling()
    {
    }

    public virtual void playsound()
    {
        soundshield.enabled = true;
        soundshield.Play();
    }

    public virtual void Main()
    {
    }
}
