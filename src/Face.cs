/*
 * Runs one face's makeup session as a sequence of task codes from LevelData.Task, read at taskCnt:
 * 1 is foundation, 2 is lipstick, 3 (the value of MakingStage.EyeShadow) is eye shadow and 4 is
 * dress. A new-level event resets the counters and opens the MixColor stage. Picking a fruit shows
 * it and activates that task's mix circles. MixOver counts finished mixes up to the task's quota
 * and then starts the application step. The application scripts call MakingOver, which advances
 * taskCnt and sets isNextLevel, and Next then either announces the next task or schedules victory.
 * Camera tweens and GameState.Swap/Play switches frame the lip and eye steps.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Face : MonoBehaviour
{
    /// <summary>
    /// Only None and MixColor are ever assigned to makingStage here. The int value of the EyeShadow
    /// member, 3, doubles as the eye-shadow task code in the switches below.
    /// </summary>
    public enum MakingStage
    {
        None,
        MixColor,
        Foundation,
        EyeShadow,
        Lipstick,
        Dress,
    }

    protected LevelData levelData;
    public Image ChosenFruit { get; private set; }

    public GameObject handsObj;
    public List<GameObject> MaskObj = new List<GameObject>();

    public List<GameObject> foun_Circle = new List<GameObject>();
    public List<GameObject> lip_Circle = new List<GameObject>();
    public List<GameObject> eye_Circle = new List<GameObject>();


    public List<GameObject> foun_ObjOpen = new List<GameObject>();
    public List<GameObject> foun_ObjColse = new List<GameObject>();

    public List<GameObject> lip_ObjOpen = new List<GameObject>();
    public List<GameObject> lip_ObjClose = new List<GameObject>();

    public List<GameObject> eye_ObjOpen = new List<GameObject>();
    public List<GameObject> eye_ObjClose = new List<GameObject>();

    public List<GameObject> lip_Brush = new List<GameObject>();
    public List<GameObject> eye_Brush = new List<GameObject>();

    public List<GameObject> hair_Obj = new List<GameObject>();

    public List<GameObject> usedFruit { get; private set; } = new List<GameObject>();

    public List<GameObject> eyeShadowMaterail = new List<GameObject>();
    public bool isEyeROver { get; private set; }
    public bool isEyeLOver { get; private set; }

    /// <summary>
    /// Number of MixOver calls each task needs before its application step starts. Dress and
    /// unknown codes need 0.
    /// </summary>
    protected const int MixFounNum = 1;
    protected const int MixLipNum = 2;
    protected const int MixEyeNum = 2;
    public int MixCircleMaxNum { get; private set; }
    public MakingStage makingStage { get; private set; } = MakingStage.None;


    public int taskCnt { get; private set; }
    public Animator hand { get; private set; }
    public int MixCnt { get; private set; }
    public bool isMixing { get; private set; }
    public FruitInput PickedFruit { get; private set; }
    public bool isNextLevel { get; private set; }

    public bool isDestory { private get; set; }

    /// <summary>
    /// Index 0 of lip_Brush and indexes 0 and 1 of eye_Brush must exist in the inspector lists, or
    /// Awake throws. The brushes stay hidden until their task's application step.
    /// </summary>
    protected void Awake()
    {
        hand = handsObj.GetComponent<Animator>();
        makingStage = MakingStage.None;
        lip_Brush[0].SetActive(false);
        eye_Brush[0].SetActive(false);
        eye_Brush[1].SetActive(false);
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled face from reacting to new
    /// levels. ChosenFruit is read from MainUi again on each enable.
    /// </summary>
    protected void OnEnable()
    {
        LevelManager.Instance.onActionNewLevel += Instance_onActionNewLevel;
        this.ChosenFruit = LevelManager.Instance.MainUi.ChosenFruit;
    }

    protected void OnDisable()
    {
        LevelManager.Instance.onActionNewLevel -= Instance_onActionNewLevel;
    }

    /// <summary>
    /// Loads the current level's data, restores the hair objects that SetHairFalse hides, clears
    /// all progress, and then opens the mix stage so the fruit and hair buttons respond.
    /// </summary>
    protected void Instance_onActionNewLevel()
    {
        levelData = LevelManager.Instance.dataManager.GetCurLevelData();
        foreach (var i in hair_Obj)
        {
            i.SetActive(true);
        }
        RsetData();

        makingStage = MakingStage.MixColor;
    }

    /// <summary>
    /// A mix still running means another fruit was picked first, so Clean releases that one. The
    /// chosen image then shows this fruit's sprite at native size, and SwitchTask activates the
    /// circles for the current task.
    /// </summary>
    public void SetTargetFruitTrue(FruitInput pickedFruit)
    {
        if (isMixing)
        {
            Clean();
        }
        PickedFruit = pickedFruit;
        ChosenFruit.sprite = pickedFruit.GetComponent<Image>().sprite;
        ChosenFruit.SetNativeSize();
        ChosenFruit.preserveAspect = true;
        SwitchTask();
        isMixing = true;
    }

    /// <summary>
    /// Acts only in the MixColor stage. It lets the old fruit be picked again, hides its picked
    /// marker and clears the color object on ChosenFruit.
    /// </summary>
    protected void Clean()
    {
        if (makingStage != MakingStage.MixColor)
        {
            return;
        }
        PickedFruit.isUse = false;
        PickedFruit.Picked.SetActive(false);
        ChosenFruit.gameObject.GetComponent<ChosenFruit>().DesColorObj();
    }

    /// <summary>
    /// Puts the game in Swap. Only for the lipstick task (code 2) does it tween the orthographic
    /// size to 5.57 and move the camera to CameraPos[1] over 0.5 s. Nothing here sets the state
    /// back to Play.
    /// </summary>
    protected void CameraLaJin()
    {
        LevelManager.Instance.gameState = GameState.Swap;
        int task = levelData.Task[taskCnt];
        if (task == 2)
        {

            DOTween.To(() => LevelManager.Instance.MainUi.MainCamere.orthographicSize, x => LevelManager.Instance.MainUi.MainCamere.orthographicSize = x, 5.57f, 0.5f);
            LevelManager.Instance.MainUi.MainCamere.transform.DOLocalMove(LevelManager.Instance.MainUi.CameraPos[1].transform.position, 0.5f).OnComplete(() =>
            {


            });
        }
        Debug.Log("拉近");
    }

    /// <summary>
    /// Zooms back out to size 10.99 at CameraPos[0]. MakingOver calls it after the lipstick and
    /// eye-shadow tasks.
    /// </summary>
    protected void CameraLaYuan()
    {
        LevelManager.Instance.gameState = GameState.Swap;
        DOTween.To(() => LevelManager.Instance.MainUi.MainCamere.orthographicSize, x => LevelManager.Instance.MainUi.MainCamere.orthographicSize = x, 10.99f, 0.5f);
        LevelManager.Instance.MainUi.MainCamere.transform.DOLocalMove(LevelManager.Instance.MainUi.CameraPos[0].transform.position, 0.5f).OnComplete(() =>
        {


        });
        Debug.Log("拉远");
    }


    protected void Foun_MixColor()
    {
        for (int i = 0; i < foun_Circle.Count; i++)
        {
            foun_Circle[i].SetActive(true);
        }
        MixCircleMaxNum = foun_Circle.Count;
    }

    protected void Lip_MixColor()
    {
        for (int i = 0; i < lip_Circle.Count; i++)
        {
            lip_Circle[i].SetActive(true);
        }
        MixCircleMaxNum = lip_Circle.Count;
    }

    /// <summary>
    /// Besides showing the circles, it closes the first eye. EyeOver or FoundationOver opens it
    /// again.
    /// </summary>
    protected void Eye_MixColor()
    {
        for (int i = 0; i < eye_Circle.Count; i++)
        {
            eye_Circle[i].SetActive(true);
        }
        MixCircleMaxNum = eye_Circle.Count;
        eye_ObjOpen[0].SetActive(false);
        eye_ObjClose[0].SetActive(true);
    }

    /// <summary>
    /// Runs once per finished mix. For example, lipstick needs MixLipNum = 2: the first call leaves
    /// MixCnt at 1 and returns, and the second reaches 2. The second call clears the mixed fruits,
    /// raises onColorMixOver, marks the fruit used, zeroes the count and starts the application
    /// step.
    /// </summary>
    public void MixOver()
    {
        isMixing = false;
        MixCnt++;
        int MixNum = GetTaskMixNum();

        if (MixCnt >= MixNum)
        {
            ChosenFruit.gameObject.GetComponent<ChosenFruit>().CurFruitMix.Clear();
            LevelManager.Instance.onColorMixOver(levelData.Task[taskCnt]);
            if (levelData.Task[taskCnt] == 1)
            {
                // For foundation the hands appear but are frozen at speed 0. Foundation.Update
                // sets speed 1 only while the player is rubbing.
                handsObj.SetActive(true);
                hand.speed = 0;
            }
            PickedFruit.isUse = true;
            ResetMixData();
            AfterMixTask();
        }

    }



    protected void ResetMixData()
    {
        MixCnt = 0;
    }

    /// <summary>
    /// Foundation and Dress have empty bodies, so only lipstick and eye shadow change the scene
    /// here. Any other code returns.
    /// </summary>
    private void AfterMixTask()
    {
        switch (levelData.Task[taskCnt])
        {
            default:
                return;
            case 1:
                Foundation();
                break;
            case 2:
                Lipstick();
                break;
            case (int)MakingStage.EyeShadow:
                EyeShadow();
                break;

        }
    }

    protected List<GameObject> GetCurMixList()
    {
        switch (levelData.Task[taskCnt])
        {
            case 1:
                return foun_Circle;
            case 2:
                return lip_Circle;
            case (int)MakingStage.EyeShadow:
                return eye_Circle;
            default:
                return null;
        }
    }

    protected int GetTaskMixNum()
    {
        switch (levelData.Task[taskCnt])
        {
            case 1:
                return MixFounNum;
            case 2:
                return MixLipNum;
            case (int)MakingStage.EyeShadow:
                return MixEyeNum;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Code 4 goes straight to Dress with no circles. Codes outside 1–4 do nothing.
    /// </summary>
    public void SwitchTask()
    {
        switch (levelData.Task[taskCnt])
        {
            case 1:
                Foun_MixColor();
                break;
            case 2:
                Lip_MixColor();
                break;
            case (int)MakingStage.EyeShadow:
                Eye_MixColor();
                break;
            case 4:
                Dress();
                break;
        }
    }

    protected void Foundation()
    {
    }

    /// <summary>
    /// Zooms in on the mouth, shows the lip brush and the first mask, and swaps the lip objects
    /// from their closed set to their open set.
    /// </summary>
    protected void Lipstick()
    {
        CameraLaJin();
        lip_Brush[0].SetActive(true);
        MaskObj[0].SetActive(true);
        foreach (var i in lip_ObjOpen)
        {
            i.SetActive(true);
        }
        foreach (var i in lip_ObjClose)
        {
            i.SetActive(false);
        }


    }

    /// <summary>
    /// Needs at least 3 MaskObj and 6 eyeShadowMaterail entries. Materials 4 and 5 show now and the
    /// rest when both eyes are finished. The step starts on the right eye.
    /// </summary>
    protected void EyeShadow()
    {

        eye_Brush[0].SetActive(true);
        eye_Brush[1].SetActive(true);
        MaskObj[1].SetActive(true);
        MaskObj[2].SetActive(true);
        eyeShadowMaterail[4].SetActive(true);
        eyeShadowMaterail[5].SetActive(true);

        LevelManager.Instance.gameState = GameState.Swap;
        EyeRCamera();
    }

    protected void Dress()
    {
    }



    /// <summary>
    /// Marks the right eye done as soon as the camera starts moving, so the first MakingOver call
    /// of the eye task moves on to the left eye.
    /// </summary>
    protected void EyeRCamera()
    {
        DOTween.To(() => LevelManager.Instance.MainUi.MainCamere.orthographicSize, x => LevelManager.Instance.MainUi.MainCamere.orthographicSize = x, 5.57f, 0.5f);
        LevelManager.Instance.MainUi.MainCamere.transform.DOLocalMove(LevelManager.Instance.MainUi.CameraPos[2].transform.position, 0.5f).OnComplete(() =>
        {
        });
        Debug.Log("右眼");
        isEyeROver = true;
    }

    /// <summary>
    /// Hides the second eye brush, pans to CameraPos[3] without changing the zoom, marks the left
    /// eye done and returns the game to Play at once.
    /// </summary>
    protected void EyeLCamera()
    {
        LevelManager.Instance.gameState = GameState.Swap;
        eye_Brush[1].SetActive(false);

        LevelManager.Instance.MainUi.MainCamere.transform.DOLocalMove(LevelManager.Instance.MainUi.CameraPos[3].transform.position, 0.5f).OnComplete(() =>
        {
        });
        Debug.Log("左眼");
        isEyeLOver = true;
        LevelManager.Instance.gameState = GameState.Play;
    }

    /// <summary>
    /// Ends the current task's application step. Eye shadow takes two calls: the first only pans to
    /// the left eye and returns without advancing, and the second opens the eye, shows every
    /// material and continues. For example, with Task = [1, 2, 3], the last call makes taskCnt 3,
    /// equal to Count, so isNextLevel becomes true.
    /// </summary>
    public void MakingOver()
    {
        LevelManager.Instance.MainUi.ChosenFruit.GetComponent<ChosenFruit>().isColorOver = false;
        LevelManager.Instance.gameState = GameState.Swap;
        if (levelData.Task[taskCnt] == ((int)MakingStage.EyeShadow))
        {
            if (!isEyeROver || !isEyeLOver)
            {
                EyeLCamera();
                return;
            }
            else
            {
                EyeOver();
                eye_Brush[0].SetActive(false);
                foreach (var i in eyeShadowMaterail)
                {
                    i.SetActive(true);
                }

            }
        }

        lip_Brush[0].SetActive(false);

        if (levelData.Task[taskCnt] == 2 || levelData.Task[taskCnt] == ((int)MakingStage.EyeShadow))
        {
            CameraLaYuan();
        }
        // taskCnt now points past the finished task, which is why the check below reads taskCnt -
        // 1.
        taskCnt++;
        if (taskCnt < levelData.Task.Count)
        {
            isNextLevel = false;
        }
        else
        {
            isNextLevel = true;
        }
        // EyeShadowOver swaps the pass icons by isNextLevel, so it runs once that is set, as
        // LipOver and FoundationOver do after MakingOver.
        if (levelData.Task[taskCnt - 1] == ((int)MakingStage.EyeShadow))
        {
            LevelManager.Instance.MainUi.EyeShadowOver();
        }
    }

    public virtual void EyeOver()
    {
        eye_ObjClose[0].SetActive(false);
        eye_ObjOpen[0].SetActive(true);
    }
    /// <summary>
    /// Acts on LevelManager.Instance.Face rather than on this object. It hides the hands, opens the
    /// first eye and swaps the foundation objects to their open set.
    /// </summary>
    public virtual void FoundationOver()
    {
        LevelManager.Instance.Face.handsObj.SetActive(false);
        LevelManager.Instance.Face.eye_ObjOpen[0].SetActive(true);
        LevelManager.Instance.Face.eye_ObjClose[0].SetActive(false);
        foreach (var i in LevelManager.Instance.Face.foun_ObjOpen)
        {
            i.SetActive(true);
        }
        foreach (var i in LevelManager.Instance.Face.foun_ObjColse)
        {
            i.SetActive(false);
        }
    }

    public virtual void SetHairFalse()
    {
        foreach (var i in LevelManager.Instance.Face.hair_Obj)
        {
            i.SetActive(false);
        }
    }

    /// <summary>
    /// Advances the task the way MakingOver does, but without any camera or eye handling. HairInput
    /// calls it on the first hair choice.
    /// </summary>
    public void DressOver()
    {
        taskCnt++;
        if (taskCnt < levelData.Task.Count)
        {
            isNextLevel = false;
        }
        else
        {
            isNextLevel = true;
        }
    }
    /// <summary>
    /// Called after a task finishes. On the last task it mutes the music, hides the level UI, sets
    /// WaitForStart and calls FinalDisplay by name after 3 s. Otherwise it announces the next task
    /// code and resumes Play.
    /// </summary>
    public void Next()
    {
        if (isNextLevel)
        {
            AudioManager.Instance.SetMusic(false);
            LevelManager.Instance.MainUi.Level.gameObject.SetActive(false);
            LevelManager.Instance.gameState = GameState.WaitForStart;
            
            Invoke("FinalDisplay", 3f);
        }
        else
        {
            LevelManager.Instance.onNewTask(levelData.Task[taskCnt]);
            LevelManager.Instance.gameState = GameState.Play;
        }
    }

    protected void FinalDisplay()
    {
        LevelManager.Instance.Victory();
    }

    /// <summary>
    /// Leaves makingStage at None. The new-level handler sets MixColor right after this call.
    /// </summary>
    protected void RsetData()
    {
        isEyeLOver = false;
        isEyeROver = false;
        isNextLevel = false;
        isMixing = false;
        MixCnt = 0;
        taskCnt = 0;
        makingStage = MakingStage.None;
    }

}
