// Scene builders not written yet; each moves to its own file when its job is done.
public static partial class Scenes
{
    static void MainMenu() { }
    static void Level() { }
    static void VersusMenu() { }
    static void EndCampaign() { }
    static void Online() { }
}
