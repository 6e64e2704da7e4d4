/*
 * Plays a playlist through AudioAssistant, moving to the next track when a countdown set to the
 * current track's length runs out; UpdateFrame must be called every frame for this to happen.
 * StartBossFight stops the countdown and plays a separate boss track, and EndBossFight returns to
 * the playlist at the current index. OnSongChange reports the index of each track as it starts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MusicController: MonoBehaviour
    {  
        public List<string> listMusicPlay;

        public string stringMusicBossFight;

        private int currentIndexTrack;
        private bool isPlaying;
        private float songTimeCounter;


    public System.Action<int> OnSongChange;

    public virtual void Init()
        {
            // Starts at index 0 or 1, because the upper bound is exclusive.
            currentIndexTrack = UnityEngine.Random.Range(0, 2);
            isPlaying = true;
            this.Invoke("SetIsPlayingTrue", 1.833f);
            // After about 0.2 seconds, UpdateFrame moves the index on and starts a track, so the
            // first track played is the one after the chosen start.
            songTimeCounter = 0.2f;
        }

        private void SetIsPlayingTrue()
        {
            isPlaying = true;
        }

        public void UpdateFrame()
        {
            if (!isPlaying)
                return;

            // Unscaled time keeps the countdown running at real speed when the game's time scale
            // changes.
            songTimeCounter -= (Time.unscaledDeltaTime);
            if (songTimeCounter > 0)
                return;

            GoUpCurrentIndex();
            SetUpNextTrack();
        }

        public void StartBossFight()
        {
            isPlaying = false;
            AudioAssistant assistant = AudioAssistant.instance;
            assistant.PlayMusic(stringMusicBossFight, 2f, 6f);
        }

        public void EndBossFight()
        {
            SetUpNextTrack();
        }

        void SetUpNextTrack()
        {
            AudioAssistant assistant = AudioAssistant.instance;
            assistant.PlayMusic(listMusicPlay[currentIndexTrack], 0.3f, 0f);
            // call action 
            if(OnSongChange!=null)
                OnSongChange(currentIndexTrack);
            // Reads assistant.tracks at the playlist index, so that list must line up with
            // listMusicPlay by index.
            songTimeCounter = assistant.tracks[currentIndexTrack].track.length;
            isPlaying = true;
        }

        void GoUpCurrentIndex()
        {
            currentIndexTrack++;
            if (currentIndexTrack >= listMusicPlay.Count)
                currentIndexTrack = 0;
        }

        public void NextTrack()
        {
            GoUpCurrentIndex();
            SetUpNextTrack();
        }

        public void PrevTrack()
        {
            currentIndexTrack--;
            // Wraps backward; with 3 tracks, index -1 becomes 2.
            if (currentIndexTrack < 0)
                currentIndexTrack += listMusicPlay.Count;
            SetUpNextTrack();
        }

        public void Pause()
        {
            AudioAssistant.instance.Pause();
            isPlaying = false;
        }

        public void Play()
        {
            isPlaying = true;
            AudioAssistant.instance.PlayAgain();
        }

    }
