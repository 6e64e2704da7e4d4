/*
 * Awake must run before any call, since it creates both sources and sets the static instance that
 * Shot reads. Music and sound effects go through separate AudioSources, so muting one leaves the
 * other playing. PlayMusic looks tracks up by name and hands the volume to a FadeIn coroutine that
 * ChangeMusicVolume can cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music tracks and one-shot sounds by name, on its own AudioSources. Music off (mute)
/// and sound off (quiet_mode) are kept in PlayerPrefs.
/// </summary>
public class AudioAssistant : MonoBehaviour
{
    public static AudioAssistant instance;

    public List<MusicTrack> tracks = new List<MusicTrack>();
    public List<Sound> sounds = new List<Sound>();

    public bool mute;
    public bool quiet_mode;

    private AudioSource music;
    private AudioSource sfx;

    private void Awake()
    {
        instance = this;
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        sfx = gameObject.AddComponent<AudioSource>();
        // Each preference is stored as 1 for on and 0 for off; a missing key reads as 0, so both
        // start unmuted.
        mute = PlayerPrefs.GetInt(StringHelper.MUSIC_MUTE, 0) == 1;
        quiet_mode = PlayerPrefs.GetInt(StringHelper.QUIET_MODE, 0) == 1;
        music.mute = mute;
        sfx.mute = quiet_mode;
    }

    public void MuteButton()
    {
        mute = !mute;
        music.mute = mute;
        PlayerPrefs.SetInt(StringHelper.MUSIC_MUTE, mute ? 1 : 0);
    }

    public void QuietButton()
    {
        quiet_mode = !quiet_mode;
        sfx.mute = quiet_mode;
        PlayerPrefs.SetInt(StringHelper.QUIET_MODE, quiet_mode ? 1 : 0);
    }

    public void ChangeMusicVolume(float volume)
    {
        // A running fade would otherwise overwrite the volume set here on its next frame.
        StopAllCoroutines();
        music.volume = volume;
    }

    public void PlayMusic(string trackName, float fadeIn, float delay)
    {
        MusicTrack track = tracks.Find(x => x.name == trackName);
        // An unknown name leaves the current music playing untouched.
        if (track == null) return;
        music.clip = track.track;
        music.PlayDelayed(delay);
        // Ends an earlier fade so two coroutines do not write the volume at once.
        StopAllCoroutines();
        StartCoroutine(FadeIn(fadeIn, delay));
    }

    /// <summary>
    /// The track starts silent after its delay and rises to full volume over fadeIn seconds, on
    /// unscaled time like the playlist.
    /// </summary>
    private IEnumerator FadeIn(float fadeIn, float delay)
    {
        music.volume = 0f;
        yield return new WaitForSecondsRealtime(delay);
        for (float time = 0f; time < fadeIn; time += Time.unscaledDeltaTime)
        {
            // With fadeIn 2, at 0.5 seconds the volume is 0.25; with fadeIn 0 the loop never runs.
            music.volume = time / fadeIn;
            yield return null;
        }
        // Sets full volume even when the last step fell short of fadeIn.
        music.volume = 1f;
    }

    public void Pause()
    {
        music.Pause();
    }

    public void PlayAgain()
    {
        music.UnPause();
    }

    public static void Shot(string clip)
    {
        // Called before any instance woke, it plays nothing; an unknown name is also skipped.
        if (instance == null) return;
        Sound sound = instance.sounds.Find(x => x.name == clip);
        if (sound != null) instance.sfx.PlayOneShot(sound.clip);
    }

    [Serializable]
    public class MusicTrack
    {
        public string name;
        public AudioClip track;
    }

    [Serializable]
    public class Sound
    {
        public string name;
        public AudioClip clip;
    }
}
