using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new launch of the game with its own empty save folder.</summary>
public abstract class Host : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "brawler-tests", Guid.NewGuid().ToString("N"));

    protected Host()
    {
        Directory.CreateDirectory(dataPath);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);
        Frame.printErrors = false;
        Frame.Reset();
        Scenes.Register();
    }

    /// <summary>Holds a key for one frame, then lets it go.</summary>
    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Frame.Step();
        Input.SetKey(key, false);
        Frame.Step();
    }

    public void Dispose()
    {
        Frame.Reset();
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }
}
