/*
 * Keeps the music, sound and vibration toggles in step with AudioManager. Each setting uses a pair
 * of objects: index 0 is shown when the option is on and index 1 when it is off. OnEnable redraws
 * the pairs from AudioManager's flags, and each Switch method flips its pair and writes the new
 * value back. The last two handlers open external pages in the browser.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_Setting : MonoBehaviour
{
    public List<GameObject> Sound;

    public List<GameObject> Music;

    public List<GameObject> Shake;

    /// <summary>
    /// Reading the flags each time the panel opens means changes made elsewhere show up correctly.
    /// </summary>
    private void OnEnable()
    {
        if (AudioManager.Instance.isOpenMusic)
        {
            Music[0].SetActive(true);
            Music[1].SetActive(false);
        }
        else
        {
            Music[0].SetActive(false);
            Music[1].SetActive(true);
        }

        if (AudioManager.Instance.isOpenSound)
        {
            Sound[0].SetActive(true);
            Sound[1].SetActive(false);
        }
        else
        {
            Sound[0].SetActive(false);
            Sound[1].SetActive(true);
        }

        if (AudioManager.Instance.isOpenShake)
        {
            Shake[0].SetActive(true);
            Shake[1].SetActive(false);
        }
        else
        {
            Shake[0].SetActive(false);
            Shake[1].SetActive(true);
        }
    }

    public void SwitchMusic()
    {
        // The visuals are set from the current flag before AudioManager changes it, so the pair
        // ends up showing the new state.
        if (AudioManager.Instance.isOpenMusic)
        {
            Music[0].SetActive(false);
            Music[1].SetActive(true);
            AudioManager.Instance.SetMusic(false);

        }
        else
        {
            Music[0].SetActive(true);
            Music[1].SetActive(false);
            AudioManager.Instance.SetMusic(true);
        }
    }

    public void SwitchSound()
    {
        if (AudioManager.Instance.isOpenSound)
        {
            Sound[0].SetActive(false);
            Sound[1].SetActive(true);
            AudioManager.Instance.SetSound(false);
        }
        else
        {
            Sound[0].SetActive(true);
            Sound[1].SetActive(false);
            AudioManager.Instance.SetSound(true);
        }
    }

    public void SwitchShake()
    {
        if (AudioManager.Instance.isOpenShake)
        {
            Shake[0].SetActive(false);
            Shake[1].SetActive(true);
            AudioManager.Instance.OpenShake(false);
        }
        else
        {
            Shake[0].SetActive(true);
            Shake[1].SetActive(false);
            AudioManager.Instance.OpenShake(true);
        }
    }


    /// <summary>
    /// Only hides the panel; each switch has already applied its setting.
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void Btn_privacy_policy()//隐私政策
    {
        Application.OpenURL("https://game.example/app/privacy_policy.html");
    }

    public void Bnt_user_agreement()//用户协议
    {
        Application.OpenURL("https://game.example/app/user_agreement.html");
    }
}
