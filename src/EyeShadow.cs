/*
 * Watches how much of the eye shadow has been erased during play, tinting the chosen fruit's eye
 * and playing a sound as it grows. At 0.7 progress it reports to the face and disables itself, and
 * OnEnable resets the state.
 */
using UnityEngine;

public class EyeShadow : MonoBehaviour
{
    public EraseProgress eraseProgress;
    float progress;      //进度
    bool isComplete = false;       //是否完成
    bool isDestory = false;     //是否销毁
    bool isPlay = false;
    float PreProgress;        //上一次进度
    private void OnEnable()
    {
        progress = 0;
        isComplete = false;
        isDestory = false;
        isPlay = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (!isComplete)
        {
            isOver();
        }

    }
    /// <summary>
    /// 判断是否完成
    /// </summary>
    void isOver()
    {
        if (LevelManager.Instance.gameState != GameState.Play)
        {
            return;
        }        
        //获取当前进度
        PreProgress = progress;
        progress = eraseProgress.GetProgress();
        // isDestory makes SetEyeColor run only on the first positive reading.
        if (progress > 0 && !isDestory)
        {
            isDestory = true;
            LevelManager.Instance.MainUi.ChosenFruit.GetComponent<ChosenFruit>().SetEyeColor(this.gameObject);
        }        
        if (progress > PreProgress)
        {
            if (!isPlay)
            {
                AudioManager.Instance.PlaySound("yanying");
                // isPlay blocks a new sound until SoundOver clears it 0.6 seconds later.
                Invoke(nameof(SoundOver), 0.6f);
                isPlay = true;
            }
            // Fade is passed twice the progress, so 0.35 gives 0.7.
            LevelManager.Instance.MainUi.ChosenFruit.GetComponent<ChosenFruit>().EyeColorFade(progress * 2);
        }
        //进度大于等于0.7完成
        if (progress >= 0.7f)
        {
            LevelManager.Instance.Face.MakingOver();
            isComplete = true;
            this.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// 声音重制
    /// </summary>
    void SoundOver()
    {
        isPlay = false;
    }
}
