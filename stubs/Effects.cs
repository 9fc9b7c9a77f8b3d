// Stand-ins for the asset-store renderer plug-ins (DynamicLight, CC_LookupFilter, AmplifyColorEffect,
// _2dxFX_StoneFX, UnityStandardAssets.ImageEffects): plain components with the members the game calls.
using UnityEngine;

public class DynamicLight : MonoBehaviour
{
    public int rebuildCount;
    public void Rebuild() => rebuildCount++;
}

public class CC_LookupFilter : MonoBehaviour
{
    public Texture lookupTexture;
}

public class AmplifyColorEffect : MonoBehaviour { }

public class _2dxFX_StoneFX : MonoBehaviour
{
    public float IntoStone;
}

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour { }
}
