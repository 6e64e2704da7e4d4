/*
 * When the component starts, runs Context.Init and then loads the main menu scene asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartSceneLoader : MonoBehaviour
{
    void Start()
    {
        Context.Init();
        SceneManager.LoadSceneAsync(StringHelper.MAIN_MENU_NAME_SCENE);
    }
}
