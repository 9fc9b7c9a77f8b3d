/*
 * Playps01 to Playps06 play the ParticleSystem on fx[0] to fx[5] in turn, and loadmain loads the
 * scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class playParticleSystem : MonoBehaviour {
	public GameObject[] fx;

	void Playps01()
	{
		fx[0].GetComponent<ParticleSystem>().Play();
	}
	void Playps02()
	{
		fx[1].GetComponent<ParticleSystem>().Play();
	}
	void Playps03()
	{
		fx[2].GetComponent<ParticleSystem>().Play();
	}
	void Playps04()
	{
		fx[3].GetComponent<ParticleSystem>().Play();
	}
	void Playps05()
	{
		fx[4].GetComponent<ParticleSystem>().Play();
	}
	void Playps06()
	{
		fx[5].GetComponent<ParticleSystem>().Play();
	}
	void loadmain()
	{
		SceneManager.LoadScene(0);
	}
	
}
