/*
 * When a player object enters, waits until the "bot tuto" bot has zero horizontal velocity, then
 * gives it TargetPos as its new target and disables this component. Because OnTriggerEnter2D
 * returns IEnumerator, Unity runs it as a coroutine that checks once per frame.
 */
using UnityEngine;
using System.Collections;

public class setbottutovector : MonoBehaviour {
	public Vector3 TargetPos;
	Botscript bot;
	public IEnumerator OnTriggerEnter2D(Collider2D other)
	{
        if (other.gameObject.GetComponent<cIdentifierforplayer>())
        {
            while (bot.GetComponent<Rigidbody2D>().velocity.x != 0)
            {
                yield return null;
            }
            bot.targetPos = TargetPos;
            this.enabled = false;
        }
         
	}
	void Start()
	{
		bot = GameObject.Find("bot tuto").GetComponent<Botscript>();
		
	}
	
}
