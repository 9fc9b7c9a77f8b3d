/*
 * On its first Update, copies type into the gamechooser on the mastergame object, then disables
 * itself so the copy happens only once.
 */
using System;
using UnityEngine;

[Serializable]
public class SetgameType : MonoBehaviour
{
	public string type;

	private GameObject master;

	public virtual void Awake()
	{
		master = GameObject.Find("mastergame");
	}

	public virtual void Update()
	{
		((gamechooser) master.GetComponent(typeof(gamechooser))).gametype = type;
		enabled = false;
	}
}
