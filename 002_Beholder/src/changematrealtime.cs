using UnityEngine;

public class changematrealtime : MonoBehaviour {
    public _2dxFX_StoneFX mat;
    float dist = 0;
    void Update()
    {
        float cdist = mat.IntoStone;
        // A new random target in 0 to 0.6 is picked only when IntoStone equals the current one
        // exactly.
        if (cdist == dist)
        {
            changedist();
        }
        mat.IntoStone = Mathf.Lerp(mat.IntoStone, dist, Time.deltaTime);
    }
    void changedist()
    {
        dist = Random.Range(0, 0.6f);
    }
}
