/*
 * Scene entry point holding the UI and audio sources. On Start it registers itself with
 * LevelManager and AudioManager and turns music off.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game : MonoBehaviour
{
    public MainUi MainUi;
    public AudioSource MusicPlayer;
    public List<AudioSource> SoundPlayerList;
    public void Start()
    {
        LevelManager.Instance.InitGame(this);
        AudioManager.Instance.LoadAudioSource(this);
        AudioManager.Instance.SetMusic(false);
    }

    public void DestroyFace()
    {
        Destroy(LevelManager.Instance.Face.gameObject);
    }
}
