using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the Unity player's part: sets the save folder, registers the scenes' roots, loads the first
/// scene and carries out the typed commands. The game's own classes do all the rest.
/// </summary>
public static class GameHost
{
    public const string FIRST_SCENE = "Start";

    public static void Boot(string saveFolder)
    {
        Engine.Reset();
        Application.persistentDataPath = Path.GetFullPath(saveFolder);
        Directory.CreateDirectory(Application.persistentDataPath);
        Engine.RegisterScene(FIRST_SCENE, () => new GameObject("StartSceneLoader").AddComponent<StartSceneLoader>());
        Engine.RegisterScene(StringHelper.MAIN_MENU_NAME_SCENE, () => new GameObject("UISceneMenuController").AddComponent<UISceneMenuController>());
        Engine.RegisterScene(StringHelper.PLAY_NAME_SCENE, () => new GameObject("ScenePlayController").AddComponent<ScenePlayController>());
        SceneManager.LoadScene(FIRST_SCENE);
        Engine.Wait(0.1f);
    }

    /// <summary>
    /// Carries out one command line; returns what it shows (the screen, or what went wrong), else
    /// null. "quit" ends the game and returns "quit".
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return null;
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                string error = Engine.Tap(arg);
                Engine.Frame();
                return error;
            case "slide":
                int space = arg.LastIndexOf(' ');
                if (space < 0) return "slide needs NAME VALUE";
                error = Engine.Slide(arg.Substring(0, space).Trim(), float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture));
                Engine.Frame();
                return error;
            case "touch":
                Engine.Touch(X(arg), Y(arg));
                Engine.Frame();
                return null;
            case "drag":
                Engine.Drag(X(arg), Y(arg));
                Engine.Frame();
                return null;
            case "release":
                Engine.Release();
                Engine.Frame();
                return null;
            case "wait":
                Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                return null;
            case "screen":
                return Engine.Screen();
            case "quit":
                Quit();
                return "quit";
            default:
                return "unknown command: " + words[0];
        }
    }

    /// <summary>
    /// The game goes to the background before it closes, as on a phone.
    /// </summary>
    public static void Quit()
    {
        foreach (GameObject obj in Engine.AllObjects())
        {
            obj.SendMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
        }
        PlayerPrefs.Save();
    }

    private static float X(string arg)
    {
        return float.Parse(arg.Split(' ')[0], CultureInfo.InvariantCulture);
    }

    private static float Y(string arg)
    {
        return float.Parse(arg.Split(' ')[1], CultureInfo.InvariantCulture);
    }
}
