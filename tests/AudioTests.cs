/*
 * Checks AudioManager through the game's own controls, the PlaySound button clip and the settings
 * panel's music, sound and shake switches, by reading GameHost.SoundsPlaying, the shown icons and
 * the AndroidJavaClass call log.
 */
using UnityEngine;
using Xunit;

public class AudioTests
{
    [Fact]
    public void PlaySoundPlaysTheNamedClipOnlyWhileSoundIsOnAndMusicFollowsItsSwitch()
    {
        var host = Play.Boot();
        var sound = GameHost.Find("BtnWithdraw").GetComponent<PlaySound>();
        sound.MyPlaySound();
        Assert.Contains("sound/btn", GameHost.SoundsPlaying());

        // Lets the first btn clip end, so the Empty check below shows that the second call played
        // nothing with sound off.
        host.Run(1.1f);
        AudioManager.Instance.SetSound(false);
        sound.MyPlaySound();
        Assert.Empty(GameHost.SoundsPlaying());

        // Music on starts only the bgm loop and music off stops it, even while the sound switch is
        // off.
        AudioManager.Instance.SetMusic(true);
        Assert.Equal(new[] { "sound/bgm" }, GameHost.SoundsPlaying());
        AudioManager.Instance.SetMusic(false);
        Assert.Empty(GameHost.SoundsPlaying());
    }

    [Fact]
    public void SettingsShowAndFlipAudioManagerFlags()
    {
        var host = Play.Start(1);
        host.Tap("BtnSetting");
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.uploadDataEvent(click_setting)", AndroidJavaClass.calls);
        // Start(1) leaves all three switches on, so only the On icons show when the panel opens.
        Assert.True(Play.Shown("MusicOn") && Play.Shown("SoundOn") && Play.Shown("ShakeOn"));
        Assert.False(Play.Shown("MusicOff") || Play.Shown("SoundOff") || Play.Shown("ShakeOff"));

        host.Tap("BtnMusic");
        host.Tap("BtnSound");
        host.Tap("BtnShake");
        Assert.True(Play.Shown("MusicOff") && Play.Shown("SoundOff") && Play.Shown("ShakeOff"));
        Assert.False(Play.Shown("MusicOn") || Play.Shown("SoundOn") || Play.Shown("ShakeOn"));
        Assert.False(AudioManager.Instance.isOpenMusic || AudioManager.Instance.isOpenSound || AudioManager.Instance.isOpenShake);
        Assert.DoesNotContain("sound/bgm", GameHost.SoundsPlaying());

        host.Tap("BtnMusic");
        Assert.True(AudioManager.Instance.isOpenMusic);
        Assert.Contains("sound/bgm", GameHost.SoundsPlaying());

        host.Tap("BtnPrivacy");
        host.Tap("BtnAgreement");
        Assert.Equal(new[] { "https://game.example/app/privacy_policy.html", "https://game.example/app/user_agreement.html" }, Application.openedURLs);
        host.Tap("BtnClose");
        Assert.False(Play.Shown("Setting"));

        // Reopened, the panel shows the flags as last set, music on and the other two off, not
        // fresh defaults.
        host.Tap("BtnSetting");
        Assert.True(Play.Shown("MusicOn") && Play.Shown("SoundOff") && Play.Shown("ShakeOff"));
    }
}
