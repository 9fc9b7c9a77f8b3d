/*
 * Declares a MonoBehaviour whose only member is a ParticleSystem field; it has no behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class identifierthunder : MonoBehaviour
{
	public ParticleSystem ps;
}
