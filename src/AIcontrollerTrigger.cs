using System;
using UnityEngine;
using Rewired;
using XInputDotNetPure;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Sits near an AI fighter and feeds what enters its trigger into that fighter's movingplayer
/// targets.
/// </summary>
[Serializable]
public class AIcontrollerTrigger : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject player;

	private UnityEngine.GameObject master;

	public AIcontrollerTrigger()
	{
	}

	public virtual void Start()
	{
		// In campaign mode the trigger is unparented, so it no longer moves with its parent. Its
		// tag is copied from tagbody so that tag comparisons below tell allies from enemies.
		if (((gamechooser)UnityEngine.GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).gametype == "campaign")
			transform.parent = null;
		gameObject.tag = ((movingplayer)player.GetComponent(typeof(movingplayer))).tagbody;
	}

	public virtual void FixedUpdate()
	{
		// Once the fighter is gone, the parent is destroyed, or this object if it has no parent.
		if (player == null)
			if (transform.parent)
				UnityEngine.Object.Destroy(transform.parent.gameObject);
			else
				UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		bool mustBeEnabled = true;
		if (player)
		{
			// Only win flags whose tg differs from this fighter's body tag become wintarget.
			if (other.gameObject.tag == "winflag" && ((onflagenter)other.GetComponent(typeof(onflagenter))).tg != ((movingplayer)player.GetComponent(typeof(movingplayer))).tagbody)
				((movingplayer)player.GetComponent(typeof(movingplayer))).wintarget = other.transform;
			if (other.gameObject.tag == "flag")
				((movingplayer)player.GetComponent(typeof(movingplayer))).targetflag = other.transform;
			// A sword is picked only while targetswordbool is false and its swordramasse is
			// enabled.
			if (!((movingplayer)player.GetComponent(typeof(movingplayer))).targetswordbool && (swordramasse)other.gameObject.GetComponentInParent(typeof(swordramasse)) && ((swordramasse)other.gameObject.GetComponentInParent(typeof(swordramasse))).enabled == mustBeEnabled)
				((movingplayer)player.GetComponent(typeof(movingplayer))).swordtarget = ((swordramasse)other.GetComponentInParent(typeof(swordramasse))).transform;
			// Only a collider with a parent can name an enemy; parentless ones (the ground, walls,
			// the match flag) are skipped.
			// When a target is already held, an enemy replaces it only if it is strictly closer.
			// Closeness is |dx| + |dy|, so dx 2, dy -1 gives 3.
			if (((movingplayer)player.GetComponent(typeof(movingplayer))).targetbool && other.transform.parent && (movingplayer)other.transform.parent.GetComponent(typeof(movingplayer)) && other.transform.parent.tag != tag && ((movingplayer)player.GetComponent(typeof(movingplayer))).target && (movingplayer)((movingplayer)player.GetComponent(typeof(movingplayer))).target.GetComponent(typeof(movingplayer)))
				if (!(Mathf.Abs(other.transform.parent.transform.position.x - player.transform.position.x) + Mathf.Abs(other.transform.parent.transform.position.y - player.transform.position.y) >= Mathf.Abs(((movingplayer)player.GetComponent(typeof(movingplayer))).target.position.x - player.transform.position.x) + Mathf.Abs(((movingplayer)player.GetComponent(typeof(movingplayer))).target.position.y - player.transform.position.y)))
					((movingplayer)player.GetComponent(typeof(movingplayer))).target = other.transform.parent.transform;
			// Without a held target (nothing chased, or the target gone, as while a flag or point is
			// chased), the most recent enemy to enter becomes the target.
			if ((!((movingplayer)player.GetComponent(typeof(movingplayer))).targetbool || !((movingplayer)player.GetComponent(typeof(movingplayer))).target) && other.transform.parent && (movingplayer)other.transform.parent.GetComponent(typeof(movingplayer)) && other.transform.parent.tag != tag)
				((movingplayer)player.GetComponent(typeof(movingplayer))).target = other.transform.parent.transform;
		}
	}

	public virtual void Main()
	{
	}
}
