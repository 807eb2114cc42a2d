/*
 * Drives the makeup UI for one level at a time by reacting to LevelManager's task events. A new
 * task shows its step panel in MaxStep. A finished colour mix records the step index in CurMixCnt
 * and may spawn a brush. The step-complete methods then show the matching PassBtn wired to onNext,
 * which advances the face and clears the listener. PassIcon holds two icons per step, at 2k and
 * 2k+1, which are swapped as steps finish. DisplayCnt remembers each randomly chosen popup so that
 * its delayed Invoke callback hides the same one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI界面控制器
/// </summary>
public class MainUi : MonoBehaviour
{

    public Text HongBaoAmount;

    public Text Level;

    public GameObject Start;

    public List<GameObject> MaxStep;//总共的步骤

    public List<GameObject> AllFoundFruit;//素颜时所有面部的底

    public List<GameObject> AllHairObj;//所有头发

    public GameObject NextLevel;

    public GameObject Foundation;

    public List<GameObject> Lip_Fruit;//遮住物体的口红

    public List<GameObject> Eye_Fruit;//遮住物体的眼影

    public Image ChosenFruit;//挑中出来的固定颜色

    public List<Button> PassBtn;//过关按钮

    public List<GameObject> PassIcon;//过关通知可以下一关了
    public Camera MainCamere;

    public List<GameObject> CameraPos;//底妆后片摄像头位置

    public List<GameObject> BGStory;//开始界面的背景故事

    public List<GameObject> Foundation_Display;

    public List<GameObject> Lip_Display;

    public List<GameObject> Eye_Display;

    public List<GameObject> Dress_Display;

    public List<GameObject> Statement;

    public List<GameObject> Score;

    public GameObject Setting;

    /// <summary>
    /// The setter is public but only this class reads the value; it is the zero-based step index
    /// used for PassBtn, MaxStep and the PassIcon pair.
    /// </summary>
    public int CurMixCnt { private get; set; }//记录当前按到第几个，作用最后结算

    public HairInput hairInput { get; set; }

    public GameObject hair { get; set; }

    public bool isHairReady { get; set; } = false;

    public GameObject Brush { get; set; }

    /// <summary>
    /// Slots 0 to 6 hold the story, foundation, lip, eye, dress, statement and score popups.
    /// </summary>
    int[] DisplayCnt = new int[7];

    private void Awake()
    {
        Level.gameObject.SetActive(false);
        // Even entries start shown and odd ones hidden; with eight icons, 0, 2, 4 and 6 are
        // visible.
        for (int i = 0; i < PassIcon.Count; i++)
        {
            if ((i & 1) != 0)
            {
                PassIcon[i].SetActive(false);
            }
            else
            {
                PassIcon[i].SetActive(true);
            }
        }
        Foundation.SetActive(false);
        Start.SetActive(true);
        SetStepFalse();
    }

    /// <summary>
    /// Subscribing on enable and unsubscribing on disable keeps handlers from stacking when the
    /// object is toggled.
    /// </summary>
    private void OnEnable()
    {
        LevelManager.Instance.onActionNewTask += Instance_onActionNewTask;
        LevelManager.Instance.onActionColorMixOver+= onActionColorMixOver;
    }

    private void OnDisable()
    {
        LevelManager.Instance.onActionNewTask -= Instance_onActionNewTask;
        LevelManager.Instance.onActionColorMixOver -= onActionColorMixOver;
    }

    /// <summary>
    /// 重置任务显示
    /// </summary>
    private void SetStepFalse()
    {
        for (int i = 0; i < MaxStep.Count; i++)
        {
            MaxStep[i].SetActive(false);
        }
    }


    private void onActionColorMixOver(int cnt)
    {
        // Step 1 opens the foundation panel and swaps the first eye object from open to closed.
        if(cnt == 1)
        {
            Foundation.SetActive(true);
            LevelManager.Instance.Face.eye_ObjOpen[0].SetActive(false);
            LevelManager.Instance.Face.eye_ObjClose[0].SetActive(true);
        }

        // Steps 2 and 3 create a brush under this UI, and DesBrush later removes it in LipOver or
        // EyeShadowOver.
        if (cnt == 2)
        {
            string BrushName = "animation/brush1/brush1_UI";
            Brush = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(BrushName), transform);
        }

        if (cnt == 3)
        {
            string BrushName2 = "animation/brush2/brush2_UI";
            Brush = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(BrushName2), transform);
        }
        // Event counts are one-based: cnt 3 gives index 2.
        CurMixCnt = cnt - 1;
        MaxStep[CurMixCnt].GetComponent<Animator>().Play("Step2");
    }

    private void RsetHairByFace()
    {
        // Face 0 shows two hair objects and faces 1 and 2 show one each; other ids show none.
        switch (LevelManager.Instance.dataManager.GetCurLevelData().FaceId)
        {
            case 0:
                AllHairObj[0].SetActive(true);
                AllHairObj[1].SetActive(true);
                return;
            case 1:
                AllHairObj[2].SetActive(true);
                return;
            case 2:
                AllHairObj[3].SetActive(true);
                return;
            default:
                return;
        }
    }

    /// <summary>
    /// 底妆完成
    /// </summary>
    public void FoundationOver()
    {
        DisplayFound();
        Foundation.SetActive(false);
        // With isNextLevel set, the current step's even icon is hidden and its odd one shown; for
        // CurMixCnt 1 that is PassIcon[2] off and [3] on.
        if (LevelManager.Instance.Face.isNextLevel)
        {
            PassIcon[2 * CurMixCnt].SetActive(false);
            PassIcon[2 * CurMixCnt + 1].SetActive(true);
        }
        PassBtn[CurMixCnt].gameObject.SetActive(true);
        // onNext removes all listeners after a click, so listeners do not pile up across
        // completions.
        PassBtn[CurMixCnt].onClick.AddListener(onNext);
    }

    /// <summary>
    /// 嘴唇任务完成
    /// </summary>
    public void LipOver()
    {
        // Relies on Brush having been set by colour mix 2 or 3.
        DesBrush();
        DisplayLip();
        if (LevelManager.Instance.Face.isNextLevel)
        {
            PassIcon[2 * CurMixCnt].SetActive(false);
            PassIcon[2 * CurMixCnt + 1].SetActive(true);
        }
        PassBtn[CurMixCnt].gameObject.SetActive(true);
        PassBtn[CurMixCnt].onClick.AddListener(onNext);
    }

    public void EyeShadowOver()
    {
        DesBrush();
        DisplayEye();
        if (LevelManager.Instance.Face.isNextLevel)
        {
            PassIcon[2 * CurMixCnt].SetActive(false);
            PassIcon[2 * CurMixCnt + 1].SetActive(true);
        }
        PassBtn[CurMixCnt].gameObject.SetActive(true);
        PassBtn[CurMixCnt].onClick.AddListener(onNext);
    }

    /// <summary>
    /// 换装完成
    /// </summary>
    public void DressOver()
    {
        // Unlike the other steps, the icon swap here does not depend on isNextLevel.
        PassIcon[2 * CurMixCnt].SetActive(false);
        PassIcon[2 * CurMixCnt + 1].SetActive(true);
        PassBtn[CurMixCnt].gameObject.SetActive(true);
        PassBtn[CurMixCnt].onClick.AddListener(onNext);
    }

    /// <summary>
    /// 销毁闲置的刷子
    /// </summary>
    private void DesBrush()
    {
        Destroy(Brush.gameObject);
        Brush = null;
    }

    /// <summary>
    /// 跳转到下一个任务
    /// </summary>
    private void Instance_onActionNewTask(int cnt)
    {
        // Task 4 also resets the hair: all hair objects are hidden, then the ones for the current
        // face are shown.
        MaxStep[cnt - 1].SetActive(true);
        if (cnt == 4)
        {
            foreach (var item in AllHairObj)
            {
                item.gameObject.SetActive(false);
            }
            RsetHairByFace();
        }
    }

    /// <summary>
    /// 跳转下个任务按钮
    /// </summary>
    private void onNext()
    {
        // CurMixCnt still holds the finished step, so the panel, button and icons touched here
        // belong to it.
        MaxStep[CurMixCnt].SetActive(false);
        PassBtn[CurMixCnt].gameObject.SetActive(false);
        if (LevelManager.Instance.Face.isNextLevel)
        {
            if(CurMixCnt == 3)//表示换装完成
            {
                DisplayDress();
                PassIcon[2 * CurMixCnt + 1].SetActive(false);
            }
            else
            {
                // Earlier steps get their even icon back and the odd one hidden, undoing the swap
                // made on completion.
                PassIcon[2 * CurMixCnt].SetActive(true);
                PassIcon[2 * CurMixCnt + 1].SetActive(false);
            }           
        }
        // Listeners are cleared after the face advances, ready for the next completion to add one.
        LevelManager.Instance.Face.Next();
        PassBtn[CurMixCnt].onClick.RemoveAllListeners();
    }

    public void Btn_StartGame()
    {
        SDKManager.instance.eventClickStart();
        Start.SetActive(false);
        // onNewLevel loads the face before the first step panel is shown.
        LevelManager.Instance.onNewLevel();
        MaxStep[0].SetActive(true);
        AudioManager.Instance.SetMusic(true);
        Level.gameObject.SetActive(true);
        Level.text = LevelManager.Instance.dataManager.LevelIndex.ToString();
        DisplayStory();
    }

    public void undateNextLevelUi()
    {
        NextLevel.SetActive(true);
        SDKManager.instance.eventToResults();
    }

    public  void Btn_Setting()
    {
        SDKManager.instance.eventClickSetting();
        Setting.gameObject.SetActive(true);
    }

    public void Btn_TiXian()
    {
        SDKManager.instance.eventClickWithdraw();
        SDKManager.instance.showWithdrawDialog();
    }

    public void Btn_NextLevel()
    {
        SDKManager.instance.eventClickNext();
        // Hides the statement and score chosen in DisplayState and DisplayScore, using their saved
        // DisplayCnt slots.
        SetScoreFalse();
        SetStateFalse();
        NextLevel.SetActive(false);
        LevelManager.Instance.onNewLevel();
        MaxStep[0].SetActive(true);
        // The hair object is reached through the singleton's MainUi reference and destroyed, and
        // isHairReady is reset for the next level.
        if (LevelManager.Instance.MainUi.hair != null)
        {
            Destroy(LevelManager.Instance.MainUi.hair.gameObject);
            isHairReady = false;
        }
        AudioManager.Instance.SetMusic(true);
        Level.gameObject.SetActive(true);
        Level.text = LevelManager.Instance.dataManager.LevelIndex.ToString();
        DisplayStory();
    }

    /// <summary>
    /// 显示随机故事
    /// </summary>
    private void DisplayStory()
    {
        // Random.Range with ints excludes the upper bound, giving 0 to Count-1, so the list needs
        // at least one entry.
        DisplayCnt[0] = UnityEngine.Random.Range(0, BGStory.Count);
        BGStory[DisplayCnt[0]].SetActive(true);
        // Invoke calls by method name, so the string must match SetBGFalse exactly; the story
        // hides after 2.6 seconds.
        Invoke("SetBGFalse", 2.6f);
    }

    private void SetBGFalse()
    {
        BGStory[DisplayCnt[0]].SetActive(false);
    }

    /// <summary>
    /// 底妆后显示
    /// </summary>
    private void DisplayFound()
    {
        DisplayCnt[1] = UnityEngine.Random.Range(0, Foundation_Display.Count);
        Foundation_Display[DisplayCnt[1]].SetActive(true);
        Invoke("SetBGFoundFalse", 2.6f);
    }

    private void DisplayLip()
    {
        DisplayCnt[2] = UnityEngine.Random.Range(0, Lip_Display.Count);
        Lip_Display[DisplayCnt[2]].SetActive(true);
        Invoke("SetBGLipFalse", 2.6f);
    }

    private void DisplayEye()
    {
        DisplayCnt[3] = UnityEngine.Random.Range(0, Eye_Display.Count);
        Eye_Display[DisplayCnt[3]].SetActive(true);
        Invoke("SetBGEyeFalse", 2.6f);
    }

    private void DisplayDress()
    {
        DisplayCnt[4] = UnityEngine.Random.Range(0, Dress_Display.Count);
        Dress_Display[DisplayCnt[4]].SetActive(true);
        Invoke("SetBGDressFalse", 2.6f);
    }

    public  void DisplayState()
    {
        // Reached from LevelManager.Victory: the statement shows at once, the score after 1
        // second, and the next-level panel after 2.6 seconds.
        DisplayCnt[5] = UnityEngine.Random.Range(0, Statement.Count);
        Statement[DisplayCnt[5]].SetActive(true);
        Invoke("DisplayScore", 1f);
        Invoke("undateNextLevelUi", 2.6f);//这里调整结算page
    }

    private void DisplayScore()
    {
        DisplayCnt[6] = UnityEngine.Random.Range(0, Score.Count);
        if (AudioManager.Instance.isOpenSound)
        {
            // Score index 0 plays sound A; any other index plays BCD.
            if (DisplayCnt[6] == 0 && AudioManager.Instance.isOpenSound)
            {
                AudioManager.Instance.PlaySound("A");
            }
            else
            {
                AudioManager.Instance.PlaySound("BCD");
            }
        }  
        Score[DisplayCnt[6]].SetActive(true);
    }

    private void SetBGFoundFalse()
    {
        Foundation_Display[DisplayCnt[1]].SetActive(false);
    }

    private void SetBGLipFalse()
    {
        Lip_Display[DisplayCnt[2]].SetActive(false);
    }

    private void SetBGEyeFalse()
    {
        Eye_Display[DisplayCnt[3]].SetActive(false);
    }

    private void SetBGDressFalse()
    {
        Dress_Display[DisplayCnt[4]].SetActive(false);
    }

    public void SetStateFalse()
    {
        Statement[DisplayCnt[5]].SetActive(false);
    }

    public void SetScoreFalse()
    {
        Score[DisplayCnt[6]].SetActive(false);
    }
}
