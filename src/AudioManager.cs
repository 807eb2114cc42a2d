using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音频管理。Lazily created singleton; LoadAudioSource must run before SetMusic or PlaySound.
/// </summary>
public class AudioManager
{
    private static AudioManager _Instance;

    private AudioSource MusicPlayer;
    private List<AudioSource> SoundPlayerList;

    public bool isOpenMusic { get; private set; }
    public bool isOpenSound { get; private set; } = true;
    public bool isOpenShake { get; private set; } = true;

    private AudioManager() { }

    public static AudioManager Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new AudioManager();
            return _Instance;
        }
    }

    /// <summary>
    /// 加载音频源
    /// </summary>
    public void LoadAudioSource(Game game)
    {
        MusicPlayer = game.MusicPlayer;
        SoundPlayerList = game.SoundPlayerList;
    }

    public void SetMusic(bool isOpen)
    {
        isOpenMusic = isOpen;
        if (isOpen)
        {
            MusicPlayer.Play();
        }
        else
        {
            MusicPlayer.Stop();
        }
    }

    public void SetSound(bool isOpen)
    {
        isOpenSound = isOpen;
    }

    public void OpenShake(bool isOpen)
    {
        isOpenShake = isOpen;
    }

    /// <summary>
    /// Plays Resources "sound/" + name on the first sound source that is free, only while sound is on.
    /// </summary>
    public void PlaySound(string name)
    {
        if (!isOpenSound)
        {
            return;
        }
        foreach (var player in SoundPlayerList)
        {
            if (!player.isPlaying)
            {
                player.clip = Resources.Load<AudioClip>("sound/" + name);
                player.Play();
                return;
            }
        }
    }
}
