using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
    // Use this for initialization
    void Awake()
    {
        // Keeps this component's root GameObject alive across scene loads.
        DontDestroyOnLoad(this);
        
    }
}
