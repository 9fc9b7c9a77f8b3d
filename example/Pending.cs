// Scene builders not written yet; each moves to its own file when its job is done.
public static partial class Scenes
{
}
