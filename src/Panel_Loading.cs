/*
 * Starts loading GameScene in the background as soon as this panel wakes, and lets the scene
 * activate once loading is nearly done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Panel_Loading : MonoBehaviour
{
    public Slider LoadSlider;

    public AsyncOperation asyncload { get; set; }

    bool isLoaidng { get; set; } = false;

    private void Awake()
    {
        LogIn();
    }

    private void LogIn()
    {
        StartCoroutine(Load());
    }

    private IEnumerator Load()
    {
        asyncload = SceneManager.LoadSceneAsync("GameScene");
        asyncload.allowSceneActivation = false;
        while (!asyncload.isDone)
        {
            // Unity halts progress at 0.9 while activation is held, so reaching it releases the
            // scene switch; this is checked every half second.
            if (asyncload.progress >= 0.9f)
            {
                asyncload.allowSceneActivation = true;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }
}
