/*
 * Replaces a bot with a burst of particles: a clone of ps plays at its position, colliderb is
 * destroyed, psworld stops, and the parent object is removed.
 */
using UnityEngine;

public class botdestroy : MonoBehaviour {

	public GameObject ps;

    public GameObject colliderb;

    public ParticleSystem psworld;
	
	public void Destroy () {
		
		
		GameObject part=Instantiate(ps,ps.transform.position,Quaternion.identity) as GameObject;
		
		part.SetActive(true);
		// The clone is unparented so it survives when the parent is destroyed below.
		part.transform.parent=null;
		part.GetComponent<ParticleSystem>().Play();

        Destroy(colliderb);

        psworld.Stop();
		
		Destroy(transform.parent.gameObject);
	}


    public void SetSpeed()
    {
      
        GetComponentInParent<Botscript>().speed = 6;

    }

    public void SetSpeed2()
    {

        GetComponentInParent<Botscript>().speed = 6;

    }
}
