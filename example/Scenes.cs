using System;
using UnityEngine;

/// <summary>
/// The host's part of the scenes: engine scenes are not written, so each scene's GameObjects are built
/// here in code, with the game's real classes as components, and registered as Unity's build settings.
/// Build indices as the game uses them: 0 main menu, 1 the match/level, 2 the versus set-up menu,
/// 3 training/online, 4 end of campaign.
/// </summary>
public static partial class Scenes
{
    public static void Register()
    {
        Frame.Scene(0, "mainmenu", MainMenu);
        Frame.Scene(1, "level", Level);
        Frame.Scene(2, "versusmenu", VersusMenu);
        Frame.Scene(3, "online", Online);
        Frame.Scene(4, "endcampaign", EndCampaign);
    }

    /// <summary>A new object under <paramref name="parent"/> (or at the root).</summary>
    public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = position;
        return go;
    }

    /// <summary>A new object with component <typeparamref name="T"/>.</summary>
    public static T Add<T>(string name, GameObject parent = null, Vector3 position = default) where T : Component =>
        Obj(name, parent, position).AddComponent<T>();

    /// <summary>A particle effect under <paramref name="parent"/>.</summary>
    static ParticleSystem Ps(string name, GameObject parent) => Add<ParticleSystem>(name, parent);
}
