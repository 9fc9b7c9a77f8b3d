/*
 * Pulses a WindZone. After each enable it stays calm for periode seconds, blows at its inspector
 * strength for TempsDActivation seconds, and repeats, with the two coroutines starting each other.
 */
using UnityEngine;
using System.Collections;

public class windpulse : MonoBehaviour {

	public float periode;

	public float TempsDActivation;

	private float calmTime;
	private float blowTime;

	private float windStrength;

	void Awake () {

		// The inspector wind strength is saved once, before OnEnable zeroes it, so each pulse can restore it.
		windStrength=GetComponent<WindZone>().windMain;
	}

	void OnEnable () {

		gameObject.GetComponent<WindZone> ().windMain = 0;

		// The durations are copied only here, so changes in the inspector take effect after the
		// next enable.
		calmTime = periode;
		blowTime = TempsDActivation;

		StartCoroutine (boucle ());
	}

	void OnDisable()
	{

	
		
		gameObject.GetComponent<WindZone> ().windMain = 0;
	}


	IEnumerator blow()
	{

		gameObject.GetComponent<WindZone> ().windMain = windStrength;


		yield return new WaitForSeconds (blowTime);

		gameObject.GetComponent<WindZone> ().windMain = 0;


		StartCoroutine (boucle ());
	}

	IEnumerator boucle()
	{
		yield return new WaitForSeconds (calmTime);

		StartCoroutine (blow ());
	}
}
