/*
 * Puts the local position back to its Awake value whenever disabled.
 */
using UnityEngine;

public class positionrigidbody : MonoBehaviour {

    Vector3 pos;

    void Awake()
    {

      pos=  transform.localPosition;

    }

    void OnDisable(){

       transform.localPosition=pos;

    
    }

}
