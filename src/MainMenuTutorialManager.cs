using UnityEngine;

/// <summary>
/// The tutorial's saved state: whether the first-time tutorial is still running and which step it
/// has reached.
/// </summary>
public class MainMenuTutorialManager : MonoBehaviour
{
    public static bool IsFirstTimeTutorial
    {
        get { return PlayerPrefs.GetInt(StringHelper.KEY_FIRST_TIME_TUTO, 1) == 1; }
    }

    public static TUTORIAL_PROCESS TutProcess;

    public static int TutorialProcess
    {
        get { return PlayerPrefs.GetInt(StringHelper.KEY_TUTO_PROCESS, 0); }
        set { PlayerPrefs.SetInt(StringHelper.KEY_TUTO_PROCESS, value); }
    }

    /// <summary>
    /// Shows the tutorial step that TutProcess names; the steps (AbsTutorial panels) are not in
    /// the build yet, so there is none to show.
    /// </summary>
    public void ShowTuts()
    {
    }
}
