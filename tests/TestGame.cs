using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, on a save folder of its own.
/// </summary>
public static class TestGame
{
    public static string NewSaveFolder()
    {
        return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    }

    public static string Boot(string saveFolder = null)
    {
        saveFolder = saveFolder ?? NewSaveFolder();
        GameHost.Boot(saveFolder);
        return saveFolder;
    }

    public static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
