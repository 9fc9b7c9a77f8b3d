/*
 * Counts hits from this rock on any collider carrying countRockDestroy. Each contact adds one to
 * its i, calls dstr once i passes 8 (the ninth hit when i starts at zero), and destroys this rock
 * either way.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class rockm4 : MonoBehaviour
{
    public rockm4()
    {
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if ((bool)other.GetComponent(typeof(countRockDestroy)))
        {
            ((countRockDestroy)other.GetComponent(typeof(countRockDestroy))).i = ((countRockDestroy)other.GetComponent(typeof(countRockDestroy))).i + 1;
            if (((countRockDestroy)other.GetComponent(typeof(countRockDestroy))).i > 8)
            {
                ((countRockDestroy)other.GetComponent(typeof(countRockDestroy))).dstr();
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
