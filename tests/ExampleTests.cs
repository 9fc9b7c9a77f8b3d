/*
 * Runs the whole program once with Console output captured in a string, then checks that the
 * printed trace reaches the menu choice, the fighter spawn, a won round and zero script errors.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTests : Host
{
    [Fact]
    public void StartRunsFromTheSplashToARoundWon()
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try { Program.Main(); }
        finally { Console.SetOut(console); }
        var text = output.ToString();
        Assert.Contains("main menu, selected: Versus", text);
        Assert.Contains("scene 1: fighters spawned", text);
        Assert.Contains("round won: player 1 1, player 2 0", text);
        Assert.Contains("0 script errors", text);
    }
}
