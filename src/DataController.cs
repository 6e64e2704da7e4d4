using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DataController : MonoBehaviour
{
    public static DataController instance;

    public DataInputController dataInput;
    public DataResource dataResource;
    public DataResourceFever dataFever;
    public SpawnCurrrency spawnCurrency;
    public AudioAssistant audioAssitant;
    public EnergyRegener energyRegener;
    public PopUpManager popUpManager;
    public InAppController inAppController;
    public FXHeartSpawner fxHeartSpawner;

    public UserProfileController UserProfile { get; private set; }
    public PiggyProfile PiggyProfile { get; private set; }

    private void Awake()
    {
        instance = this;
        // The music tracks of the audio prefab: blank clips under the names the playlists use.
        foreach (string song in new[] { StringHelper.SOUND_MAIN01, StringHelper.SOUND_MAIN02, StringHelper.SOUND_IN_GAME01, StringHelper.SOUND_IN_GAME02, StringHelper.SOUND_IN_GAME03, StringHelper.SOUND_BOSS_FIGHT })
            audioAssitant.tracks.Add(new AudioAssistant.MusicTrack { name = song, track = new AudioClip { name = song } });
        // The reward effect prefabs of the resource asset: blank, kept hidden under this object.
        for (int i = 0; i < dataResource.listFxIconReward.Length; i++)
        {
            dataResource.listFxIconReward[i] = new GameObject("fx_" + (TypeGift)i);
            dataResource.listFxIconReward[i].transform.SetParent(transform, false);
            dataResource.listFxIconReward[i].SetActive(false);
        }
        UserProfile = new UserProfileController();
        UserProfile.Init(dataInput);
        inAppController.InitConstant();
        // The icon prefab that SpawnCurrrency copies is kept hidden.
        spawnCurrency.transform.Find("imageCurrency").gameObject.SetActive(false);
        PiggyProfile = Singleton<PiggyProfile>.Instance;
        PiggyProfile.Init();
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

    /// <summary>
    /// Flies number icons of a currency, each with its effect, from one point to another (its counter
    /// on the top bar).
    /// </summary>
    public void SpawnCurrency(Sprite sprite, GameObject fx, Vector3 from, Vector3 to, int number)
    {
        spawnCurrency.Spawn(sprite, fx, from, to, number);
    }

    public void SpawnerHeartFx(Vector3 position)
    {
        fxHeartSpawner.SpawnHeartFx(position);
    }

    /// <summary>
    /// Items needed for the current mission level, or -1 when there is no mission or its levels are
    /// done.
    /// </summary>
    public int GetAmountNeededMissionCollection()
    {
        int indexMission = UserProfile.dataPlayer.currentIndexMission;
        if (indexMission < 0 || indexMission >= dataInput.listDataMissions.Count)
        {
            return -1;
        }
        int[] amounts = dataInput.listDataMissions[indexMission].amountCollection;
        int level = UserProfile.dataPlayer.currentMissionLevel;
        return level < amounts.Length ? amounts[level] : -1;
    }
}
