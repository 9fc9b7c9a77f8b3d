/*
 * Aims a body part each frame and mirrors it horizontally. The direction comes from the Rewired
 * look stick or, for AI, the vector to the parent movingplayer's target; when that is zero,
 * movement input is used instead. The input is mirrored for the facing given by playerobject's x
 * scale. Rotations ease toward the target with Slerp at a rate of Time.deltaTime times rspeed.
 */
using UnityEngine;
using Rewired;

public class testrotate : MonoBehaviour
{
    public int playerId;
    public Vector2 moveVector;
    public Vector2 rotateVector;
    public float tangente;
    public Quaternion target;
    public Player player;
    public Transform myTransform;
    public float rspeed;
    public GameObject playerobject;
    public float vertical;
    public float horizontal;
    public float scaleX;
    movingplayer parentmov;

    public virtual void Awake()
    {
        parentmov = GetComponentInParent(typeof(movingplayer)) as movingplayer;
        // The unflipped x scale, restored when the input is idle.
        scaleX = transform.localScale.x;

        playerId = parentmov.playerId;
        player = ReInput.players.GetPlayer(playerId);
    }
    public virtual void OnEnable() {
        scaleX = transform.localScale.x;
        // Read again on enable, so a playerId changed while this was disabled takes effect.
        playerId = parentmov.playerId;
        player = ReInput.players.GetPlayer(playerId);
    }


    // Update is called once per frame
    public virtual void Update()
    {
        // Only an x scale of exactly 1 or -1 updates vertical and horizontal; any other value
        // keeps last frame's values.
        float facing = playerobject.transform.localScale.x;
        if (parentmov.AI)
        {
            // This vector is not normalized, so tests for exact values such as vertical == 1
            // rarely match for AI; the angle branches below handle it.
            if (parentmov.target != null) rotateVector =(Vector2) (parentmov.target.position - transform.position);
        }
        else
        {
            rotateVector.x = player.GetAxis("lookX");
            rotateVector.y = player.GetAxis("lookY");
        }
        moveVector = parentmov.moveVector;
        if (parentmov.collidewall)
        {
            // On a wall, movement is only used when the horizontal input is exactly -1, 0 or 1.
            if ((moveVector.x == 1) || (moveVector.x == -1) || ((moveVector.x == 0) && (moveVector.x == 0)))
            {
                if (facing == 1)
                {
                    vertical = moveVector.y;
                    horizontal = moveVector.x;
                }
                if (facing == -1)
                {
                    vertical = moveVector.y;
                    // Mirrored so that a positive horizontal value means "forward" for the way the
                    // player faces.
                    horizontal = -moveVector.x;
                }
            }
        }
        if (parentmov.collidewall == false)
        {
            if (facing == 1)
            {
                vertical = moveVector.y;
                horizontal = moveVector.x;
            }
            if (facing == -1)
            {
                vertical = moveVector.y;
                horizontal = -moveVector.x;
            }

        }
            // Any non-zero look input replaces the movement-based direction.
            if ((rotateVector.x != 0) || (rotateVector.y != 0))
        {
            if (facing == 1)
            {
                vertical = rotateVector.y;
                horizontal = rotateVector.x;
            }
            if (facing == -1)
            {
                vertical = rotateVector.y;
                horizontal = -rotateVector.x;
            }
        }  
        //rotation
        if((vertical==0)&&(horizontal==1))myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0,0,0), Time.deltaTime * rspeed);
        // With no input the part eases back to level and its scale returns to the original scaleX.
        if ((vertical == 0) && (horizontal == 0)) myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rspeed);
        if ((vertical == 0) && (horizontal  == 0))
        {
            var scale = transform.localScale;scale.x = scaleX;transform.localScale = scale;
        }
        if ((vertical == 0) && (horizontal <0))
        {
            var scale = transform.localScale;scale.x = -scaleX; transform.localScale = scale;          
        }
        if ((vertical == 1) && (horizontal == 0)) myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 90), Time.deltaTime * rspeed);
        // Aiming straight down works only in the air and off a wall.
        if (!parentmov.collideground && !parentmov.collidewall && (vertical == -1) && (horizontal == 0)) myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 270), Time.deltaTime * rspeed);
        // On the ground, pointing below -0.7 levels the part. Setting horizontal to 0 also stops
        // the angle and flip blocks below from running.
        if ((parentmov.collideground) && (!(vertical >= -0.7f)))
        {
            myTransform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), Time.deltaTime * rspeed);
            horizontal = 0;
        }
        if ((vertical > 0) && (horizontal > 0))
        {
            // For up-right aim (1, 1), Atan gives about 0.785 rad; times 57 that is about 44.8
            // degrees.
            tangente = Mathf.Atan(vertical / horizontal);
            target = Quaternion.Euler(0, 0, tangente * 57f);
            myTransform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * rspeed);
        }
        if ((vertical < 0) && (horizontal > 0))
        {
            // Down-right aim uses the same angle with a negative sign, so it rotates clockwise.
            tangente = Mathf.Atan(-vertical / horizontal);
            target = Quaternion.Euler(0, 0, -tangente * 57f);
            myTransform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * rspeed);
        }
        // Backward aim flips the x scale once and zeroes the local z rotation component, so the
        // mirrored part starts from level.
        if (horizontal <0)
            if (transform.localScale.x > 0)
            {
                var scale = transform.localScale;scale.x = transform.localScale.x * -1;transform.localScale = scale;
                var rotation = transform.localRotation;
                rotation.z = 0;
                transform.localRotation = rotation;
            }
        // Forward aim flips a mirrored part back to a positive scale.
        if (horizontal > 0)
            if (transform.localScale.x < 0)
            {
                var scale = transform.localScale;scale.x = transform.localScale.x * -1;transform.localScale = scale;
            }
    }
	public virtual void OnDisable() {
		// Leaves the part level, so it starts with no rotation when enabled again.
		transform.rotation = Quaternion.AngleAxis (0, Vector3.forward);

	}
}
