using UnityEngine;
using System.Collections;

public class windpulse : MonoBehaviour {

	public float periode;

	public float TempsDActivation;

	private float t;
	private float t2;

	private float p;

	void Awake () {

		// The inspector wind strength is saved once, before OnEnable zeroes it, so each pulse can restore it.
		p=GetComponent<WindZone>().windMain;
	}

	void OnEnable () {

		gameObject.GetComponent<WindZone> ().windMain = 0;

		// Durations are copied once per enable, so later edits apply only after re-enabling.
		t = periode;
		t2 = TempsDActivation;

		StartCoroutine (boucle ());
	}

	void OnDisable()
	{

	
		
		gameObject.GetComponent<WindZone> ().windMain = 0;
	}


	IEnumerator blow()
	{

		gameObject.GetComponent<WindZone> ().windMain = p;


		yield return new WaitForSeconds (t2);

		gameObject.GetComponent<WindZone> ().windMain = 0;


		// blow and boucle start each other, giving an endless cycle of periode seconds calm, then
		// TempsDActivation seconds of wind.
		StartCoroutine (boucle ());
	}

	IEnumerator boucle()
	{
		yield return new WaitForSeconds (t);

		StartCoroutine (blow ());
	}
}
