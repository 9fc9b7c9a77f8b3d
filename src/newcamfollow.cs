/*
 * Shows rond only while newcam is active in the hierarchy and moves it to follow newcam every
 * frame.
 */
using UnityEngine;

public class newcamfollow : MonoBehaviour {

    public GameObject rond;
    public GameObject newcam;


    void Update()
    {


        if(newcam.activeInHierarchy)
        {
           

            rond.SetActive(true);
            // Set 0.5 units further along z than the camera.
            rond.transform.position = new Vector3(newcam.transform.position.x, newcam.transform.position.y, newcam.transform.position.z + 0.5f);

        }
        else
        {
            rond.SetActive(false);
        }




    }
}
