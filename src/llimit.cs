/*
 * Holds one public integer field, l, and has no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class llimit : MonoBehaviour
{
	public int l;
}
