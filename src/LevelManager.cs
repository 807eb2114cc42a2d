/*
 * Lazily created singleton that holds the game reference, UI and data for a session and drives the
 * level flow. InitGame must run first. onNewLevel then swaps in the face prefab for the current
 * level and raises onActionNewLevel, and the two task events are passed on to subscribers such as
 * MainUi. Victory starts the result display, advances the level index with wraparound and reports
 * it to the SDK.
 */
using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager
{
    private static LevelManager _Instance;

    public event Action onActionNewLevel;
    public event Action<int> onActionNewTask;
    public event Action<int> onActionColorMixOver;

    private Game m_game;
    public GameState gameState;
    public DataManager dataManager;
    public MainUi MainUi;

    public GameObject FaceObj;
    public Face Face;

    private LevelManager() { }

    public static LevelManager Instance
    {
        get
        {
            // Created on first access; the private constructor leaves this property the only way
            // to get an instance.
            if (_Instance == null)
                _Instance = new LevelManager();
            return _Instance;
        }
    }

    public void InitGame(Game game)
    {
        gameState = GameState.Init;
        this.m_game = game;

        // MainUi is taken from the game before DataManager exists, so the update methods below
        // need InitGame to have run first.
        InitMainUi();        
        dataManager = new DataManager();
        dataManager.Awk();
    }

    public void updateHongBaoAmount(int amount)
    {
        dataManager.HongBaoAmount = amount;
        MainUi.HongBaoAmount.text = dataManager.HongBaoAmount.ToString();
    }

    public void updateLevel(int level)
    {
        dataManager.LevelIndex = level;

        MainUi.Level.text = dataManager.LevelIndex.ToString();
    }

    /// <summary>
    /// 获取对象
    /// </summary>
    /// <returns></returns>
    public Game Get_MyGame()
    {
        return m_game;
    }

    /// <summary>
    /// 加载UI资源
    /// </summary>
    private void InitMainUi()
    {
        MainUi = m_game.MainUi;
    }

    private void LoadFace()
    {
        // The level's FaceId picks both the foundation backdrop in AllFoundFruit and the face
        // prefab.
        int faceIndex = dataManager.GetCurLevelData().FaceId;
        //显示素颜
        SetFoundation(faceIndex);
        //实例化面部对象
        string resname = SwitchFace(faceIndex);
        FaceObj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(resname), m_game.transform);
        Face = FaceObj.GetComponent<Face>();
        //设置面部预设
        FaceData faceData = dataManager.GetCurFaceData();
        // Inactive children are included, and each part's type must be a key in PartDictionary or
        // the indexer throws.
        foreach (var part in FaceObj.GetComponentsInChildren<Part>(true))
        {
            part.InitPart(faceData.PartDictionary[part.type]);
        }
    }

    /// <summary>
    /// 设置底色为素颜底色
    /// </summary>
    private void SetFoundation(int i)
    {
        foreach (var item in MainUi.AllFoundFruit)
        {
            item.gameObject.SetActive(false);
        }
        MainUi.AllFoundFruit[i].SetActive(true);
    }

    private string SwitchFace(int i)
    {
        string ResName = null;
        // Only ids 0 to 2 map to a resource path; any other id returns null.
        switch (i)
        {
            case 0:
                ResName = "face/Face_0";
                break;
            case 1:
                ResName = "face/Face_1";
                break;
            case 2:
                ResName = "face/Face_2";
                break;
        }
        return ResName;
    }

    public void onNewLevel()
    {
        // The old face is destroyed through the game before a new one is loaded.
        if (Face != null)
        {
            m_game.DestroyFace();
        }      
        LoadFace();
        if(onActionNewLevel != null)
        {
            onActionNewLevel();
        }
        gameState = GameState.Play;
    }

    public void onColorMixOver(int cnt)
    {
        if (onActionColorMixOver != null)
        {
            onActionColorMixOver(cnt);
        }
    }

    public void onNewTask(int cnt)
    {
        if(onActionNewTask != null)
        {
            onActionNewTask(cnt);
        }
    }

    public void Victory()
    {
        MainUi.DisplayState();
        dataManager.LevelIndex++;
        // Levels wrap past 60: index 60 becomes 61, then 1.
        if (dataManager.LevelIndex > 60)
        {
            dataManager.LevelIndex -= 60;
        }
        SDKManager.instance.reportedPlayIndex(dataManager.LevelIndex);
    }
}
