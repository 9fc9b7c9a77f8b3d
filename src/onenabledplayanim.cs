/*
 * Plays the object's default Animation each time the component is enabled.
 */
using System;
using UnityEngine;
[Serializable]
public class onenabledplayanim : MonoBehaviour
{
    public onenabledplayanim() : base()
    {
    }

    public virtual void OnEnable()
    {
        ((Animation)GetComponent(typeof(Animation))).Play();
    }
}
