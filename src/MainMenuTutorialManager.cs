using System.Collections;
using UnityEngine;

/// <summary>
/// The first-time tutorial of the main menu. TutorialProcess (saved) names the step: 0 the start
/// button, 1 the first run then its banner, 2 the garage button, 3 the side-gun upgrade, 4 the map
/// button, 5 the crew box; past the last step the tutorial is over and a new start skips it.
/// </summary>
public class MainMenuTutorialManager : MonoBehaviour
{
    private const int PROCESS_DONE = 6;

    [SerializeField] private Tut_FirstTimeController tutFirstTime;
    [SerializeField] private Tut_Banner tutBanner;
    [SerializeField] private Tut_SecondController tutSecond;
    [SerializeField] private Tut_SecondPartTwoController tutSecondPartTwo;
    [SerializeField] private Tut_ThirdController tutThird;

    public static bool IsFirstTimeTutorial
    {
        get { return PlayerPrefs.GetInt(StringHelper.KEY_FIRST_TIME_TUTO, 1) == 1; }
        private set { PlayerPrefs.SetInt(StringHelper.KEY_FIRST_TIME_TUTO, value ? 1 : 0); }
    }

    public static TUTORIAL_PROCESS TutProcess
    {
        get { return (TUTORIAL_PROCESS)PlayerPrefs.GetInt(StringHelper.KEY_TUTO_PROGRESS_STEP, 0); }
        set { PlayerPrefs.SetInt(StringHelper.KEY_TUTO_PROGRESS_STEP, (int)value); }
    }

    public static int TutorialProcess
    {
        get { return PlayerPrefs.GetInt(StringHelper.KEY_TUTO_PROCESS, 0); }
        set { PlayerPrefs.SetInt(StringHelper.KEY_TUTO_PROCESS, value); }
    }

    /// <summary>
    /// What the tutorial prefabs hold (each panel's lines, the banner's hide clip), then the step
    /// the saved process names.
    /// </summary>
    public void InitConstant()
    {
        JsonUtility.FromJsonOverwrite("{\"listTalk\":[\"Welcome, driver! The road is full of enemies.\",\"Tap Start to take your first ride!\"]}", tutFirstTime);
        JsonUtility.FromJsonOverwrite("{\"listTalk\":[\"Well driven!\",\"Now your own car needs better guns.\",\"Tap the garage.\"]}", tutSecond);
        JsonUtility.FromJsonOverwrite("{\"listTalk\":[\"Your side guns are ready.\",\"Tap the map to see where to race.\"]}", tutSecondPartTwo);
        JsonUtility.FromJsonOverwrite("{\"listTalk\":[\"Drones fight at your side.\",\"Open the crew tab.\",\"Open a box to get a drone!\"]}", tutThird);
        tutBanner.GetComponentInChildren<Animation>().AddClip(new AnimationClip { name = "Banner_Hide", length = 0.5f }, "Banner_Hide");
        foreach (AbsController tut in new AbsController[] { tutFirstTime, tutBanner, tutSecond, tutSecondPartTwo, tutThird })
        {
            tut.SetActivePanel(false);
        }
        ShowTuts();
    }

    public void ShowTuts()
    {
        if (!IsFirstTimeTutorial)
        {
            return;
        }
        switch (TutorialProcess)
        {
            case 0:
                Show(tutFirstTime);
                break;
            case 1:
                Show(tutBanner);
                StartCoroutine(I_WaitBannerHidden());
                break;
            case 2:
                Show(tutSecond);
                break;
            case 3:
                // The garage panel opens after this call (its button's listener comes next).
                CoroutineUtil.After(this, 0, () => FindObjectOfType<GarageView>().ShowTutorial());
                break;
            case 4:
                Show(tutSecondPartTwo);
                break;
            case 5:
                Show(tutThird);
                break;
            default:
                IsFirstTimeTutorial = false;
                break;
        }
    }

    private void Show(AbsController tut)
    {
        tut.SetActivePanel(true);
        tut.InitConstant();
    }

    /// <summary>
    /// The banner's hide clip ends with an event that calls DestroyGameObject.
    /// </summary>
    private IEnumerator I_WaitBannerHidden()
    {
        Animation anim = tutBanner.GetComponentInChildren<Animation>();
        yield return new WaitUntil(() => anim.IsPlaying("Banner_Hide"));
        yield return new WaitWhile(() => anim.IsPlaying("Banner_Hide"));
        tutBanner.DestroyGameObject();
    }
}
