/*
 * At start, turns off both color-grading effects when the LOD bias is below 4, then may give the
 * lookup filter a random texture.
 */
using UnityEngine;

public class Trackpostprocess : MonoBehaviour
{
	public Texture[] textur;
	public bool random;

	public Trackpostprocess()
	{
	}

	private void Start()
	{

		if (QualitySettings.lodBias<4.0f) { 
			if (GetComponent<CC_LookupFilter>())
			{
				GetComponent<CC_LookupFilter>().enabled = false;
			}
			if (GetComponent<AmplifyColorEffect>())
			{
				GetComponent<AmplifyColorEffect>().enabled = false;
			}
		}
		// The integer Range excludes its upper bound, so any index from 0 to Length - 1 can be
		// picked.
		if (random)
		{
			(base.GetComponent("CC_LookupFilter") as CC_LookupFilter).lookupTexture = this.textur[UnityEngine.Random.Range(0, this.textur.Length)];
		}
	}
}
