using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music tracks and one-shot sounds by name, on its own AudioSources.
/// </summary>
public class AudioAssistant : MonoBehaviour
{
    public static AudioAssistant instance;

    public List<MusicTrack> tracks = new List<MusicTrack>();
    public List<Sound> sounds = new List<Sound>();

    private AudioSource music;
    private AudioSource sfx;

    private void Awake()
    {
        instance = this;
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        sfx = gameObject.AddComponent<AudioSource>();
    }

    public void PlayMusic(string trackName, float fadeIn, float delay)
    {
        MusicTrack track = tracks.Find(x => x.name == trackName);
        if (track == null) return;
        music.clip = track.track;
        music.Play();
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
