using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bridge to the Android host. Calls go out as static methods on the Java helper class. Query calls
/// also pass GAME_OBJECT and ANDROID_CALLBACK, so the host can address its reply to
/// androidCallBack.
/// </summary>
public class SDKManager : MonoBehaviour
{

    public static SDKManager instance;

    public static string TAG = "UnityAndroidHelper-----";
    public static string GAME_OBJECT = "MyCanvas";
    /// <summary>
    /// The host replies by method name, so this must stay equal to the androidCallBack method name.
    /// </summary>
    public static string ANDROID_CALLBACK = "androidCallBack";
    /// <summary>
    /// 展示红包那调用那个android方法，第三个参数是传过去的值
    /// </summary>
    public const string TAG_SHOW_REDPACKET = "1";
    /// <summary>
    /// 提交游戏关卡
    /// </summary>
    public const string TAG_PLAY_INDEX = "2";
    /// <summary>
    /// 查询第几关
    /// </summary>
    public const string TAG_QUERY_PLAY_INDEX = "3";

    private bool InitHongBao;
    private bool InitLevel;
    private SDKManager()
    {
    }

    /// <summary>
    /// 这样写是为了避免和安卓冲突
    /// </summary>
    public AndroidJavaClass mJavaClass;

    /// <summary>
    /// 当前第几关
    /// </summary>
    public Text mCurrentPlayIndex;

    public Text mCurrentIntegration;

    /// <summary>
    /// 是否显示log开关。
    /// </summary>
    public bool mShowLog = true;


    /// <summary>
    /// 开始按钮埋点
    /// </summary>
    public const string CLICK_START = "click_start";
    /// <summary>
    /// 设置按钮埋点
    /// </summary>
    public const string CLICK_SETTING = "click_setting";
    /// <summary>
    /// 提现按钮埋点
    /// </summary>
    public const string CLICK_WITHDRAW = "click_withdraw";
    /// <summary>
    /// 进入结算页面埋点
    /// </summary>
    public const string TO_RESULTS = "to_results";
    /// <summary>
    /// 下一关按钮埋点
    /// </summary>
    public const string CLICK_NEXT = "click_next";

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Only the first instance registers itself and creates the Java class handle; a later one,
        // as when the scene is loaded again, is destroyed.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        
        // This class name has to match the helper class in the host app.
        mJavaClass = new AndroidJavaClass("com.unity3d.player.AndroidUnityHelper");
    }

    void Start()
    {
        unityOnStart();
    }

    /// <summary>
    /// 首次加载
    /// </summary>
    public void unityOnStart()
    {
        mJavaClass.CallStatic("unityOnStart");
    }

    /// <summary>
    /// 显示红包，
    /// </summary>
    public void showRedPacket()
    {
        mJavaClass.CallStatic("showRedPacket", GAME_OBJECT, ANDROID_CALLBACK, TAG_SHOW_REDPACKET);
    }

    /// <summary>
    /// 关卡提交的
    /// </summary>
    /// <param name="level"></param>
    public void reportedPlayIndex(int level)
    {
        mJavaClass.CallStatic("reportedPlayIndex", level);
    }

    /// <summary>
    /// 查询第几关
    /// </summary>
    public void queryPlayIndex()
    {
        mJavaClass.CallStatic("queryPlayIndex", GAME_OBJECT, ANDROID_CALLBACK, TAG_QUERY_PLAY_INDEX);
    }

    public void GetLevel(string levelData)
    {
        // int.Parse throws on non-numeric data, and the level is then not updated.
        LevelManager.Instance.updateLevel(int.Parse(levelData));
    }

    /// <summary>
    /// 查询红包数量
    /// </summary>
    public void queryIntegration()
    {
        mJavaClass.CallStatic("queryIntegration");
    }

    public void GetHongBaoAmount(string data)
    {
        // Same parsing rule as GetLevel: non-numeric data throws before the amount is stored.
        LevelManager.Instance.updateHongBaoAmount(int.Parse(data));
    }

    public void UpdateIntegration(string currentNum)
    {
        if (mCurrentIntegration != null)
        {
            mCurrentIntegration.text = "当前积分：" + currentNum;
        }
    }

    /// <summary>
    /// 查询背景音乐设置
    /// </summary>
    public void queryBgMusicSetting()
    {
        mJavaClass.CallStatic("queryBgMusicCallback", true);
    }

    /// <summary>
    /// 更新背景音乐设置
    /// </summary>
    public void updateBgMusicSetting(bool isOpen)
    {
        mJavaClass.CallStatic("updateBgMusicSetting", isOpen);
    }

    /// <summary>
    /// 查询点击音乐操作
    /// </summary>
    public void queryClickMusicSetting()
    {
        mJavaClass.CallStatic("queryClickMusicCallback", true);
    }

    /// <summary>
    /// 更新点击音乐设置
    /// </summary>
    public void updateClickMusicSetting(bool isOpen)
    {
        mJavaClass.CallStatic("updateClickMusicSetting", isOpen);
    }

    /// <summary>
    /// 查询震动设置
    /// </summary>
    public void queryVibrationSetting()
    {

        mJavaClass.CallStatic("queryVibrationCallback", true);
    }

    /// <summary>
    /// 更新震动设置
    /// </summary>
    public void updateVibrationSetting(bool isOpen)
    {
        //true 为打开震动 false 为关闭震动
        mJavaClass.CallStatic("updateVibrationSetting", isOpen);
    }

    /// <summary>
    /// 提现界面
    /// </summary>
    public void showWithdrawDialog()
    {
        mJavaClass.CallStatic("showWithdrawDialog");
    }

    /// <summary>
    /// 开始按钮埋点
    /// </summary>
    public void eventClickStart()
    {
        uploadDataEvent(CLICK_START);
    }
    /// <summary>
    /// 设置按钮埋点
    /// </summary>
    public void eventClickSetting()
    {
        uploadDataEvent(CLICK_SETTING);
    }
    /// <summary>
    /// 提现按钮埋点
    /// </summary>
    public void eventClickWithdraw()
    {
        uploadDataEvent(CLICK_WITHDRAW);
    }
    /// <summary>
    /// 进入结算页面埋点
    /// </summary>
    public void eventToResults()
    {
        uploadDataEvent(TO_RESULTS);
    }
    /// <summary>
    /// 下一关按钮埋点
    /// </summary>
    public void eventClickNext()
    {
        uploadDataEvent(CLICK_NEXT);
    }


    public void uploadDataEvent(string eventName)
    {
        mJavaClass.CallStatic("uploadDataEvent", eventName);

    }


    /// <summary>
    /// Android回调方法 通知Unity的方法，Unity和Android通信，回调的方法名字可以自定义
    /// </summary>
    /// <param name="result"></param>
    public void androidCallBack(string result)
    {

        // The reply format is a one-character tag, one skipped character, then the data. For
        // example, "3_12" gives tag "3" and data "12"; a shorter reply has no data. An empty result
        // throws here.
        string tag = result.Substring(0, 1); //哪个数据的 埋点
        //从第三位开始 取一个字符串
        string dataString = result.Length > 2 ? result.Substring(2) : "";

        if (mShowLog)
        {
            Debug.Log(TAG + "androidCallBack 回调收到的参数：result:" + result + ",第一个数：" + tag + ", 第二个数：" + dataString);
        }

        // Only the level-query tag updates the UI. Replies with any other tag are only logged, and
        // only when mShowLog is set.
        if (tag == TAG_QUERY_PLAY_INDEX)
        {
            if (mCurrentPlayIndex != null)
            {
                mCurrentPlayIndex.text = "当前第" + dataString + "关";
            }
        }
		
    }
}
