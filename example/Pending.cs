using UnityEngine;

// Scene builders not written yet; each moves to its own file when its job is done.
public static partial class Scenes
{
    /// <summary>The persistent "mastergame" (gamechooser and the match HUD), built in scene 0.</summary>
    public static GameObject Master() => null;
    static void Level() { }
}
