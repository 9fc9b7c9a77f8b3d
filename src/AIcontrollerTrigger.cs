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
			((UnityEngine.Component)this).transform.parent = null;
		((UnityEngine.Component)this).gameObject.tag = ((movingplayer)player.GetComponent(typeof(movingplayer))).tagbody;
	}

	public virtual void FixedUpdate()
	{
		// Once the fighter is gone, the parent is destroyed, or this object if it has no parent.
		if (player == null)
			if ((bool)(UnityEngine.Object)((UnityEngine.Component)this).transform.parent)
				UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)((UnityEngine.Component)this).transform.parent).gameObject);
			else
				UnityEngine.Object.Destroy((UnityEngine.Object)((UnityEngine.Component)this).gameObject);
	}

	public virtual void OnTriggerEnter2D(UnityEngine.Collider2D other)
	{
		bool mustBeEnabled = true;
		if ((bool)(UnityEngine.Object)player)
		{
			// Only win flags whose tg differs from this fighter's body tag become wintarget.
			if (((UnityEngine.Component)other).gameObject.tag == "winflag" && ((onflagenter)((UnityEngine.Component)other).GetComponent(typeof(onflagenter))).tg != ((movingplayer)player.GetComponent(typeof(movingplayer))).tagbody)
				((movingplayer)player.GetComponent(typeof(movingplayer))).wintarget = ((UnityEngine.Component)other).transform;
			if (((UnityEngine.Component)other).gameObject.tag == "flag")
				((movingplayer)player.GetComponent(typeof(movingplayer))).targetflag = ((UnityEngine.Component)other).transform;
			// A sword is picked only while targetswordbool is false and its swordramasse is
			// enabled.
			if (!((movingplayer)player.GetComponent(typeof(movingplayer))).targetswordbool && (bool)(UnityEngine.Object)((swordramasse)((UnityEngine.Component)other).gameObject.GetComponentInParent(typeof(swordramasse))) && ((UnityEngine.Behaviour)((swordramasse)((UnityEngine.Component)other).gameObject.GetComponentInParent(typeof(swordramasse)))).enabled == mustBeEnabled)
				((movingplayer)player.GetComponent(typeof(movingplayer))).swordtarget = ((UnityEngine.Component)((swordramasse)((UnityEngine.Component)other).GetComponentInParent(typeof(swordramasse)))).transform;
			// Only a collider with a parent can name an enemy; parentless ones (the ground, walls,
			// the match flag) are skipped.
			// When a target is already held, an enemy replaces it only if it is strictly closer.
			// Closeness is |dx| + |dy|, so dx 2, dy -1 gives 3.
			if (((movingplayer)player.GetComponent(typeof(movingplayer))).targetbool && (bool)(UnityEngine.Object)((UnityEngine.Component)other).transform.parent && (bool)(UnityEngine.Object)((movingplayer)((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).GetComponent(typeof(movingplayer))) && ((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).tag != ((UnityEngine.Component)this).tag && (bool)(UnityEngine.Object)((movingplayer)player.GetComponent(typeof(movingplayer))).target && (bool)(UnityEngine.Object)((movingplayer)((UnityEngine.Component)((movingplayer)player.GetComponent(typeof(movingplayer))).target).GetComponent(typeof(movingplayer))))
				if (!(Mathf.Abs(((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).transform.position.x - player.transform.position.x) + Mathf.Abs(((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).transform.position.y - player.transform.position.y) >= Mathf.Abs(((movingplayer)player.GetComponent(typeof(movingplayer))).target.position.x - player.transform.position.x) + Mathf.Abs(((movingplayer)player.GetComponent(typeof(movingplayer))).target.position.y - player.transform.position.y)))
					((movingplayer)player.GetComponent(typeof(movingplayer))).target = ((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).transform;
			// Without a held target (nothing chased, or the target gone, as while a flag or point is
			// chased), the most recent enemy to enter becomes the target.
			if ((!((movingplayer)player.GetComponent(typeof(movingplayer))).targetbool || !(bool)(UnityEngine.Object)((movingplayer)player.GetComponent(typeof(movingplayer))).target) && (bool)(UnityEngine.Object)((UnityEngine.Component)other).transform.parent && (bool)(UnityEngine.Object)((movingplayer)((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).GetComponent(typeof(movingplayer))) && ((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).tag != ((UnityEngine.Component)this).tag)
				((movingplayer)player.GetComponent(typeof(movingplayer))).target = ((UnityEngine.Component)((UnityEngine.Component)other).transform.parent).transform;
		}
	}

	public virtual void Main()
	{
	}
}
