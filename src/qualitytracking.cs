/*
 * Scales a ParticleSystem's emission rate and particle cap by QualitySettings.lodBias, treated as
 * a level from 0 to 5, and can also hide and show a light object. Awake records the baseline
 * emission rate. check repeats every 1.5 s through boucle and reapplies settings only when lodBias
 * differs from the level applied last. lighting is hidden on enable and shown again at each check,
 * so the hide lasts only until the check that follows it.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class qualitytracking : MonoBehaviour
{
	public bool psmanage;

	public bool lightmanage;

	public bool superficial;

	private float emissionrating;

	private float burstrating;

	public bool enab;

	public GameObject lighting;

	private int lodb;

	public qualitytracking()
	{
		// -5 is outside levels 0 to 5, so the first check always applies the settings.
		lodb = -5;
	}

	public virtual void Awake()
	{
		lodb = -5;
		if (psmanage)
		{
			((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 100000;
			// The baseline is read once here, and every level is derived from it rather than from
			// the current rate, so repeated level changes do not compound.
			emissionrating = ((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate;
			check();
		}
	}

	public virtual void OnEnable()
	{
		if (lightmanage)
		{
			lighting.SetActive(false);
		}
		check();
	}

	public virtual void check()
	{
		StartCoroutine_Auto(boucle());
		if (QualitySettings.lodBias != (float)lodb)
		{
			if (psmanage)
			{
				// Emitters with a baseline rate of 10 or more are capped at rate times lifetime below
				// the top level; slower ones get fixed caps per level.
				if (emissionrating >= 10)
				{
					// Example: a baseline of 20 with a startLifetime of 2 gives a cap of 40 below
					// level 5.
					if (QualitySettings.lodBias != 5)
					{
						((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = Mathf.RoundToInt(emissionrating * ((ParticleSystem) GetComponent(typeof(ParticleSystem))).startLifetime);
					}
					else
					{
						((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 100000;
					}
				}
				else if (QualitySettings.lodBias == 0)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 1;
				}
				else if (QualitySettings.lodBias == 1)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 5;
				}
				else if (QualitySettings.lodBias == 2)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 20;
				}
				else if (QualitySettings.lodBias == 3)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 50;
				}
				else if (QualitySettings.lodBias == 4)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 200;
				}
				else if (QualitySettings.lodBias == 5)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 100000;
				}
				// The rate scales by level: with a baseline of 20, level 2 gives round(20 * 0.4 +
				// 1) = 9. At level 0, systems marked superficial get a rate of 0 and a cap of 0.
				if (QualitySettings.lodBias == 0)
				{
					if (superficial)
					{
						((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = 0f;
						((ParticleSystem) GetComponent(typeof(ParticleSystem))).maxParticles = 0;
					}
					else
					{
						((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating * 0.1f + 1f);
					}
				}
				if (QualitySettings.lodBias == 1)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating * 0.2f + 1f);
				}
				if (QualitySettings.lodBias == 2)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating * 0.4f + 1f);
				}
				if (QualitySettings.lodBias == 3)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating * 0.6f + 1f);
				}
				if (QualitySettings.lodBias == 4)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating * 0.8f + 1f);
				}
				if (QualitySettings.lodBias == 5)
				{
					((ParticleSystem) GetComponent(typeof(ParticleSystem))).emissionRate = Mathf.RoundToInt(emissionrating);
				}
			}
			// Stores the applied level so later checks skip the work until lodBias changes.
			lodb = (int)QualitySettings.lodBias;
		}
		if (lightmanage)
		{
			lighting.SetActive(true);
		}
	}

	public virtual IEnumerator boucle()
	{
		yield return new WaitForSeconds(1.5f);
		check();
	}
}
