/*
 * Holds a single serialized flag, sens, and defines no behaviour.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class scale : MonoBehaviour
{
    public bool sens;

    public scale()
    {
    }

    public virtual void Main()
    {
    }
}
