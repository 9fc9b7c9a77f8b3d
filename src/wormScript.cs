/*
 * Makes a worm segment trail parentRigd. Once the segment drifts further than limitposition, it
 * spends 100 frames lerping at rate speed toward parentRigd's position minus targetPostion, with z
 * at 0. It then waits until it drifts out again.
 */
using System;
using UnityEngine;
[Serializable]
public class wormScript : MonoBehaviour
{
    public float limitposition;
    public Vector2 targetPostion;
    public Transform parentRigd;
    public float speed;
    private bool check;
    private int catchUpFrames;
    public wormScript()
    {
        speed = 1;
    }

    public virtual void Update()
    {
        if (!((parentRigd.position - transform.position).magnitude <= limitposition) && !check)
        {
            catchUpFrames = 0;
            check = true;
        }
        if (check)
        {
            catchUpFrames = catchUpFrames + 1;
            if (catchUpFrames == 100)
                check = false;
            transform.position = Vector3.Lerp(transform.position, new Vector3(parentRigd.position.x - targetPostion.x, parentRigd.position.y - targetPostion.y, (float)0), Time.deltaTime * speed);
        }
    }
}
