using System.Linq;
using ArabicSupport;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    /// <summary>
    /// Music and sound off, a new language and a sensitivity chosen in the lobby's settings panel change the
    /// screen at once and are what the next start begins with.
    /// </summary>
    [Fact]
    public void SettingsChosenInThePanelLastToTheNextStart()
    {
        string save = TestGame.Boot();
        Assert.Contains("\"Play\"", GameHost.Run("screen"));
        Assert.Null(GameHost.Run("tap btnSetting"));
        Assert.Null(GameHost.Run("tap btnMusic"));
        Assert.Null(GameHost.Run("tap btnSound"));
        Assert.Null(GameHost.Run("tap btnLanguage"));
        Assert.Null(GameHost.Run("tap Vietnamese/btnLanguage"));
        Object.FindObjectOfType<SettingView>().GetComponentInChildren<Slider>().value = 1.5f;
        string screen = GameHost.Run("screen");
        Assert.Contains("\"Chơi\"", screen);
        Assert.DoesNotContain("\"Play\"", screen);
        Assert.True(AudioAssistant.instance.GetComponent<AudioSource>().mute);
        Assert.Equal(2.5f, DataController.instance.UserProfile.dataPlayer.sensitivity);
        TestGame.NoErrors();

        GameHost.Run("quit");
        TestGame.Boot(save);
        Engine.Wait(0.5f);
        Assert.True(AudioAssistant.instance.mute && AudioAssistant.instance.quiet_mode);
        Assert.True(AudioAssistant.instance.GetComponent<AudioSource>().mute);
        Assert.Equal("Vietnamese", Localization.language);
        Assert.Contains("\"Chơi\"", GameHost.Run("screen"));
        Assert.Equal(2.5f, DataController.instance.UserProfile.dataPlayer.sensitivity);
        TestGame.NoErrors();
    }

    /// <summary>
    /// The settings panel's sensitivity slider, moved from the start as a finger would, saves the
    /// sensitivity (one above the slider's value) under the game's own key, and a 30 px swipe in the
    /// next run moves the car twice as far as at sensitivity 1.
    /// </summary>
    [Fact]
    public void SlidingTheSensitivitySliderSavesTheSensitivity()
    {
        TestGame.Boot();
        Assert.Null(GameHost.Run("tap btnSetting"));
        Assert.Null(GameHost.Run("slide controlSensitivity 1"));
        Assert.Contains("controlSensitivity = 1", GameHost.Run("screen"));
        Assert.Equal(2f, PlayerPrefManager.GetDataUserSimpleFloat(USER_DATA_SIMPLE.SENSITIVITY, 1));
        Assert.Equal(2f, DataController.instance.UserProfile.dataPlayer.sensitivity);
        Assert.Null(GameHost.Run("tap btnBack"));
        Assert.Null(GameHost.Run("tap btnPlay"));
        GameHost.Run("wait 2");
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 1");
        GameHost.Run("drag 330 1000");
        GameHost.Run("wait 1");
        Assert.Equal(-0.6f, ScenePlayController.instance.shipController.transform.position.x, 3);
        TestGame.NoErrors();
    }

    /// <summary>
    /// Every language that the settings panel offers has a text for every English key.
    /// </summary>
    [Fact]
    public void EveryOfferedLanguageHasEveryEnglishKey()
    {
        TestGame.Boot();
        Assert.Null(GameHost.Run("tap btnSetting"));
        string[] keys = Resources.Load<TextAsset>("Localization/English").text.Split('\n')
            .Where(line => line.Contains('=')).Select(line => line.Substring(0, line.IndexOf('='))).ToArray();
        string[] languages = Object.FindObjectsOfType<LanguageElement>().Select(element => element.name)
            .Where(name => System.Enum.IsDefined(typeof(Language), name)).ToArray();
        Assert.Contains("Vietnamese", languages);
        foreach (string language in languages)
        {
            Localization.language = language;
            Assert.DoesNotContain(keys, key => Localization.Get(key) == key);
        }
    }

    /// <summary>
    /// The menu's playlist starts a track, moves on when it ends or on Next/Prev (wrapping), and
    /// leaves the boss track alone until the fight ends.
    /// </summary>
    [Fact]
    public void MusicPlaylistRunsAndGivesWayToTheBossFight()
    {
        TestGame.Boot();
        MusicController music = Object.FindObjectOfType<MusicController>();
        AudioSource source = AudioAssistant.instance.GetComponent<AudioSource>();
        int song = -1;
        music.OnSongChange += i => song = i;
        Engine.Wait(0.5f);
        Assert.True(source.isPlaying);
        string first = source.clip.name;
        Assert.Contains(first, music.listMusicPlay);

        Engine.Wait(61f);
        Assert.NotEqual(first, source.clip.name);
        music.NextTrack();
        Assert.Equal(first, source.clip.name);
        music.PrevTrack();
        music.PrevTrack();
        Assert.Equal(first, source.clip.name);
        Assert.Equal(music.listMusicPlay.IndexOf(first), song);

        music.stringMusicBossFight = StringHelper.SOUND_BOSS_FIGHT;
        music.StartBossFight();
        Engine.Wait(130f);
        Assert.Equal(StringHelper.SOUND_BOSS_FIGHT, source.clip.name);
        music.EndBossFight();
        Assert.Contains(source.clip.name, music.listMusicPlay);
        music.Pause();
        Assert.False(source.isPlaying);
        music.Play();
        Assert.True(source.isPlaying);
        TestGame.NoErrors();
    }

    /// <summary>
    /// Letters take their joined forms (lam-alef as one ligature), the line comes out in visual
    /// order, and tashkeel and Hindu numbers follow the flags.
    /// </summary>
    [Fact]
    public void ArabicIsJoinedAndReversed()
    {
        Assert.Equal("\uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("سلام"));
        Assert.Equal("\uFE8E\uFE92\uFEA3\uFEAE\uFEE3", ArabicFixer.Fix("مرحبا"));
        Assert.Equal("\uFE96\uFEF4\u0652\uFE91\u064E", ArabicFixer.Fix("بَيْت", true, false));
        Assert.Equal("\uFE96\uFEF4\uFE91", ArabicFixer.Fix("بَيْت"));
        Assert.Equal("\u0661\u0662 \uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("سلام 12"));
        Assert.Equal("12 \uFEE1\uFEFC\uFEB3", ArabicFixer.Fix("سلام 12", false, false));
    }
}
