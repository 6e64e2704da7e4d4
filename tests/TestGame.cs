using System;
using System.IO;
using System.Reflection;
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

    /// <summary>
    /// A fresh save has the first-time tutorial done (saved under the game's own key), unless the
    /// test is about it.
    /// </summary>
    public static string Boot(string saveFolder = null, bool tutorial = false)
    {
        if (saveFolder == null && !tutorial)
        {
            Engine.Reset();
            Application.persistentDataPath = saveFolder = NewSaveFolder();
            PlayerPrefs.SetInt(StringHelper.KEY_FIRST_TIME_TUTO, 0);
        }
        saveFolder = saveFolder ?? NewSaveFolder();
        NewProcess();
        GameHost.Boot(saveFolder);
        return saveFolder;
    }

    /// <summary>
    /// Boots and starts a run as the lobby's Play button does; savedProfile sets PlayerPrefs keys
    /// before a second boot, as a saved profile holds them.
    /// </summary>
    public static ScenePlayController StartRun(Action savedProfile = null)
    {
        string save = Boot();
        if (savedProfile != null)
        {
            savedProfile();
            Boot(save);
        }
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        return ScenePlayController.instance;
    }

    /// <summary>
    /// Each boot is a start of the game in a new process: the game's plain (non-engine) singletons
    /// of an earlier boot in this test process are dropped.
    /// </summary>
    private static void NewProcess()
    {
        foreach (Type type in typeof(ScenePlayController).Assembly.GetTypes())
        {
            FieldInfo field = type.GetField("instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (field != null && !type.ContainsGenericParameters && !typeof(UnityEngine.Object).IsAssignableFrom(type) && !field.IsPublic)
            {
                field.SetValue(null, null);
            }
        }
    }

    public static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
