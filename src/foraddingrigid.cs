/*
 * Declares an empty serializable MonoBehaviour with no fields or methods.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;
using Rewired;

[Serializable]
public class foraddingrigid : MonoBehaviour
{
}
