using UnityEngine;

[System.Serializable]
public class mlevels : MonoBehaviour {
//all the maps are stored in these arrays

public GameObject[] m1;
/// <summary>
/// Each array holds the map objects of one world; rdm holds the pool used for random play.
/// </summary>
public GameObject[] m2;
public GameObject[] m3;
public GameObject[] m4;
public GameObject[] m5;
public GameObject[] m6;
public GameObject[] rdm;


}
