using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: does Unity's part (builds the scenes, runs frames, presses keys, reports the contacts
/// its physics would report) and prints what the game's code computes, from the splash to a round won.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Frame.Start(0);
        Say("scene 0: splash shown (skippable: " + (PlayerPrefs.GetInt("firstuse") == 1) + ")");
        Frame.Run(0.5f);
        Tap(KeyCode.Return);
        if (GameObject.Find("splash")) Frame.RunUntil(() => !GameObject.Find("splash"), 9f);
        Frame.Run(0.1f);
        var gc = GameObject.Find("mastergame").GetComponent<gamechooser>();
        Say("main menu, selected: " + EventSystem.current.currentSelectedGameObject.name);
        Say("music: " + Music(gc));

        EventSystem.current.Submit();
        Frame.Run(0.3f);
        Tap(KeyCode.Return);
        Frame.Run(0.5f);
        Say("scene " + Application.loadedLevel + ": versus set-up, mode " + gc.gametype);
        // Player 2 is set to AI: the arrow is pressed until the slot shows it (the saved set-up may start elsewhere).
        for (int press = 0; press < 3 && PlayerPrefs.GetInt("player2AI") != 1; press++)
        {
            EventSystem.current.SetSelectedGameObject(GameObject.Find("slot2 right"));
            Frame.Step();
        }
        GameObject.Find("lives").GetComponent<UnityEngine.UI.Slider>().value = 3;
        GameObject.Find("health").GetComponent<UnityEngine.UI.Slider>().value = 2;
        Frame.Run(0.2f);
        Say("slot 2: human " + PlayerPrefs.GetInt("player2Human") + ", AI " + PlayerPrefs.GetInt("player2AI")
            + "; lives " + PlayerPrefs.GetInt("numberoflivesperrounddeathmatch") + ", rounds " + PlayerPrefs.GetInt("numberofroundsdeathmatch")
            + ", health " + PlayerPrefs.GetInt("healthdeathmatch"));
        Tap(KeyCode.Return);
        Frame.Run(0.6f);
        Tap(KeyCode.Return);
        Say("world chosen: " + gc.chosenworld);
        Say("music: " + Music(gc));
        Frame.RunUntil(() => gc.player1 && gc.player1.activeInHierarchy && gc.player2 && gc.player2.activeInHierarchy, 5f);
        Say("scene " + Application.loadedLevel + ": fighters spawned: player 1 at " + gc.player1.transform.position
            + ", player 2 (" + (gc.player2.GetComponent<movingplayer>().AI ? "AI" : "human") + ") at " + gc.player2.transform.position
            + ", lives " + gc.deathcount);

        // Player 1 (keyboard: F attacks) fights player 2; the host reports the blade's contacts.
        int round = gc.roundwonplayer1 + gc.roundwonplayer2;
        while (gc.roundwonplayer1 + gc.roundwonplayer2 == round && Time.time < 120)
        {
            Frame.RunUntil(() => gc.player1 && gc.player2 && gc.player2.activeInHierarchy, 6f);
            if (!gc.player2 || !gc.player1) continue;
            var p2 = gc.player2;
            gc.player1.transform.position = p2.transform.position + new Vector3(-3, 0, 0);
            Tap(KeyCode.F);
            int before = gc.player2deathcount;
            Hit(gc.player1, p2);
            Frame.RunUntil(() => gc.player2deathcount != before, 1f);
            if (!p2) Say("player 2 died (deaths " + gc.player2deathcount + ", kills of player 1 " + gc.killcountplayer1 + ")");
            else Say("hit: player 2 damage " + p2.GetComponent<movingplayer>().deathcount);
        }
        Frame.Run(0.5f);
        Say("round won: player 1 " + gc.roundwonplayer1 + ", player 2 " + gc.roundwonplayer2);
        Console.WriteLine(Frame.errors.Count + " script errors");
    }

    /// <summary>The attacker's blade touches the defender's body parts, as the engine's physics reports it.</summary>
    static void Hit(GameObject attacker, GameObject defender)
    {
        var blade = attacker.GetComponent<movingplayer>().epee.GetComponent<swordscript>().repee.GetComponent<Collider2D>();
        foreach (var part in defender.GetComponent<movingplayer>().allrigds.Take(8))
            if (part && defender) Frame.Contact(blade, "OnTriggerEnter2D", part.GetComponent<Collider2D>());
    }

    /// <summary>The music tracks playing.</summary>
    static string Music(gamechooser gc) =>
        string.Join(", ", gc.musics.GetComponentsInChildren<AudioSource>().Where(s => s.isPlaying).Select(s => s.name));

    static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        Frame.Step();
        Input.SetKey(key, false);
        Frame.Step();
    }

    static void Say(string line) => Console.WriteLine("[" + Time.time.ToString("F1") + "s] " + line);
}
