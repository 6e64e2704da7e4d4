using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataController : MonoBehaviour
{
    public static DataController instance;

    public DataInputController dataInput;
    public DataResource dataResource;
    public DataResourceFever dataFever;
    public AudioAssistant audioAssitant;
    public EnergyRegener energyRegener;
    public PopUpManager popUpManager;

    public UserProfileController UserProfile { get; private set; }

    private void Awake()
    {
        instance = this;
        // The music tracks of the audio prefab: blank clips under the names the playlists use.
        foreach (string song in new[] { StringHelper.SOUND_MAIN01, StringHelper.SOUND_MAIN02, StringHelper.SOUND_IN_GAME01, StringHelper.SOUND_IN_GAME02, StringHelper.SOUND_IN_GAME03, StringHelper.SOUND_BOSS_FIGHT })
            audioAssitant.tracks.Add(new AudioAssistant.MusicTrack { name = song, track = new AudioClip { name = song } });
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
