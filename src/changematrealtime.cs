using UnityEngine;

public class changematrealtime : MonoBehaviour {
    public _2dxFX_StoneFX mat;
    float dist = 0;
    void Update()
    {
        // A new random target in 0 to 0.6 is picked once IntoStone is within 0.01 of the current
        // one (Lerp only nears it).
        if (Mathf.Abs(mat.IntoStone - dist) < 0.01f)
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
