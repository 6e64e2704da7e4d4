using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataController : MonoBehaviour
{
    public static DataController instance;

    public DataInputController dataInput;
    public DataResource dataResource;
    public AudioAssistant audioAssitant;
    public EnergyRegener energyRegener;

    public UserProfileController UserProfile { get; private set; }

    private void Awake()
    {
        instance = this;
        UserProfile = new UserProfileController();
        UserProfile.Init(dataInput);
    }

    private void Start()
    {
        energyRegener.Init();
        StartCoroutine(UpdateEachSecond());
    }

    private IEnumerator UpdateEachSecond()
    {
        while (true)
        {
            energyRegener.UpdateEachSecond();
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    private void OnApplicationPause(bool pause)
    {
        if (pause) energyRegener.ApplicationPause();
    }

    public void GoToNextScene()
    {
        SceneManager.LoadSceneAsync(StringHelper.PLAY_NAME_SCENE);
    }
}
