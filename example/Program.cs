using System;
using UnityEngine;

/// <summary>The start: does Unity's part (builds the scenes, runs frames, presses keys) and prints what the game computes.</summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Frame.Start(0);
        Frame.Run(1f);
        Console.WriteLine("scene " + Application.loadedLevel + " loaded");
    }
}
