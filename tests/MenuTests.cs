using System.IO;
using System.Linq;
using Rewired;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Xunit.Abstractions;

public class MenuTests : Host
{
    readonly ITestOutputHelper output;
    public MenuTests(ITestOutputHelper o) { output = o; }

    void Dump()
    {
        foreach (var e in Frame.errors) output.WriteLine(e.ToString());
    }

    static void Click(string name)
    {
        EventSystem.current.SetSelectedGameObject(GameObject.Find(name));
        EventSystem.current.Submit();
        Frame.Step();
    }

    static KeyCode Key(int player, string action) =>
        ReInput.players.GetPlayer(player).controllers.maps.GetFirstMapInCategory(ControllerType.Keyboard, 0, 0).AllMaps.First(e => e.actionName == action).keyCode;

    [Fact]
    public void Explore()
    {
        PlayerPrefs.SetInt("firstuse", 1);
        Frame.Start(0);
        Frame.Run(0.3f);
        Press(KeyCode.Return);
        var es = EventSystem.current;
        var versus = GameObject.Find("Versus");
        output.WriteLine("sel " + es.currentSelectedGameObject + " sfx " + GameObject.Find("select sound").GetComponent<AudioSource>().playCount + " trig " + string.Join(",", versus.GetComponent<Animator>().triggered) + " menu " + string.Join(",", GameObject.Find("mainmenu").GetComponent<Animator>().triggered));
        es.Move(0, -1); Frame.Step();
        output.WriteLine("sel " + es.currentSelectedGameObject + " sfx " + GameObject.Find("select sound").GetComponent<AudioSource>().playCount + " trig " + string.Join(",", versus.GetComponent<Animator>().triggered));
        es.Move(0, 1); es.Submit(); Frame.Step();
        output.WriteLine("intro " + (GameObject.Find("versus intro") != null) + " main " + (GameObject.Find("mainmenu") != null));
        Frame.Run(0.2f);
        Press(KeyCode.Escape);
        output.WriteLine("intro " + (GameObject.Find("versus intro") != null) + " main " + (GameObject.Find("mainmenu") != null) + " sel " + es.currentSelectedGameObject);
        es.Submit(); Frame.Run(0.2f);
        Input.SetKey(KeyCode.Return, true); Frame.Step(); Input.SetKey(KeyCode.Return, false);
        output.WriteLine("loading " + (GameObject.Find("loading") != null) + " level " + Application.loadedLevel);
        Frame.Step();
        output.WriteLine("loading " + (GameObject.Find("loading") != null) + " level " + Application.loadedLevel);
        Frame.Run(0.2f);
        output.WriteLine("loading " + (GameObject.Find("loadingparent") != null) + " level " + Application.loadedLevel);
        Dump();
    }
}
