/*
 * Steers this 2D body toward targetPos each physics step, turns its sprite to face its movement or
 * the player, and pushes it away from the player when the player comes near. The check flag links
 * the steps: it is set when the flee branch sets the velocity, and the next step then skips
 * seeking.
 */
using UnityEngine;

public class Botscript : MonoBehaviour {
	public GameObject player;
	public float speed;
	public Vector3 targetPos;
	public GameObject sens;
	public GameObject profil;
	GameObject currentPlayer;
	bool check;
	void FixedUpdate()
	{

        currentPlayer = player;
        // The sprite gets x scale -1.5 when moving right faster than 0.5, or when at rest with the
        // player to its right; otherwise it gets 1.5. A velocity between 0 and 0.5 falls to the
        // last branch.
        if (GetComponent<Rigidbody2D>().velocity.x > 0.5f)
        {
            profil.GetComponent<Transform>().localScale = new Vector3(-1.5f, 1, 1);
        }
        else if (GetComponent<Rigidbody2D>().velocity.x == 0)
        {
            if (currentPlayer && currentPlayer.transform.position.x > transform.position.x)
            {
                profil.GetComponent<Transform>().localScale = new Vector3(-1.5f, 1, 1);
            }
            else
            {
                profil.GetComponent<Transform>().localScale = new Vector3(1.5f, 1, 1);
            }
        }
        else
        {
            profil.GetComponent<Transform>().localScale = new Vector3(1.5f, 1, 1);

        }
		Vector2 dif = new Vector2(targetPos.x - transform.position.x, targetPos.y - transform.position.y);
		if (!check)
		{
			// Within 0.1 units of the target the bot stops instead of overshooting back and forth.
			if (dif.magnitude > 0.1f)
			{
				GetComponent<Rigidbody2D>().velocity = dif.normalized * speed;
			}
			else
			{
				GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
			}
		}
        if (currentPlayer)
        {
		Vector2 distanceCheck = new Vector2(currentPlayer.transform.position.x - transform.position.x, currentPlayer.transform.position.y - transform.position.y);

		float distance = distanceCheck.magnitude;
		if (distance < 2)
		{
			check = true;
			// The push grows as the player gets closer: with speed 4 at distance 0.5, the velocity
			// is 4 * 3 * 2 = 24 units per second, straight away from the player.
			GetComponent<Rigidbody2D>().velocity = (-distanceCheck).normalized  * speed * 3 * ((1/distance));
		}
		else
		{
			check = false;
		}
        }else
        {
            check = false;
        }
	}
}
