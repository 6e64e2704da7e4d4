using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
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

    /// <summary>
    /// The x of each place the screen shows the car's bullets at, once each, in order.
    /// </summary>
    public static float[] BulletXs()
    {
        return Regex.Matches(Engine.Screen(), @"mSpriteBullet: \w+ at (-?[\d.]+),")
            .Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).Distinct().OrderBy(x => x).ToArray();
    }

    public static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
