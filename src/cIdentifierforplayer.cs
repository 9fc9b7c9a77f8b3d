/*
 * Empty marker component; other scripts test for it to recognise player objects.
 */
using UnityEngine;

public class cIdentifierforplayer : MonoBehaviour {

}
