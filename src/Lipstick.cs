/*
 * Watches an erase-progress reading each frame during Play. Rising progress plays the lipstick
 * sound at most once per 0.6 s and fades the chosen color. At 70% it finishes the lip step on Face
 * and MainUi and disables itself.
 */
using UnityEngine;

public class Lipstick : MonoBehaviour
{
    public EraseProgress eraseProgress;
    private float progress;
    private bool isComplete;
    private bool isPlay;
    private float PreProgress;

    private void OnEnable()
    {
        progress = 0;
        isComplete = false;
        isPlay = false;
    }
    private void Update()
    {
        if (LevelManager.Instance.gameState != GameState.Play)
        {
            return;
        }
        if (isComplete == false)
        {
            isOver();
        }
    }

    private void isOver()
    {
        PreProgress = progress;
        progress = eraseProgress.GetProgress();
        if (progress > PreProgress)
        {
            if (!isPlay)
            {
                AudioManager.Instance.PlaySound("lipstick");
                Invoke("SoundOver", 0.6f);
                isPlay = true;
            }
            // The fade argument is progress * 2. It reaches 1 at 50% erased and 1.4 at the 0.7
            // threshold.
            LevelManager.Instance.MainUi.ChosenFruit.GetComponent<ChosenFruit>().ColorFade(progress * 2f);
        }
        
       
        if (progress >= 0.7f)
        {
            LevelManager.Instance.Face.MakingOver();
            // isComplete together with disabling the object makes completion run only once per
            // enable.
            isComplete = true;
            this.gameObject.SetActive(false);
            LevelManager.Instance.MainUi.LipOver();   
        }
    }

    private void SoundOver()
    {
        isPlay = false;
    }
}
