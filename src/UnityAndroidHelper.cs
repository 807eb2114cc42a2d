using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Bridge to the Android host through static methods on one Java class. Results come back
/// asynchronously through androidCallBack on the object named GAME_OBJECT, so that name and the
/// method name must match the scene object and this method exactly.
/// </summary>
public class UnityAndroidHelper : MonoBehaviour
{
    public bool mShowLog = true;
    public static string TAG = "UnityAndroidHelper-----";
    // 对应Android中的类
    public AndroidJavaClass mJavaClass;
    public Text mCurrentPlayIndex;
    public Text mCurrentIntegration;
    /// <summary>
    /// Passed to the host so it can send its reply back by object and method name; renaming the
    /// canvas object or androidCallBack breaks every callback silently.
    /// </summary>
    public static string GAME_OBJECT = "MyCanvas";
    public static string ANDROID_CALLBACK = "androidCallBack";
    //ANDROID回调TAG
    public const string TAG_SHOW_REDPACKET = "1";
    public const string TAG_PLAY_INDEX = "2";
    public const string TAG_QUERY_PLAY_INDEX = "3";
    // Start is called before the first frame update
    void Start()
    {
        // AndroidJavaClass only resolves on an Android device; in the editor or on other platforms
        // this line and every later CallStatic cannot reach the host.
        mJavaClass = new AndroidJavaClass("com.unity3d.player.AndroidUnityHelper");
        unityOnStart();
    }

    /// <summary>
    /// 游戏开始之前调用
    /// </summary>
    public void unityOnStart()
    {
        mJavaClass.CallStatic("unityOnStart");
    }

    /// <summary>
    /// 显示广告
    /// </summary>
    public void showRedPacket()
    {
        string[] body = new string[] { GAME_OBJECT, ANDROID_CALLBACK, TAG_SHOW_REDPACKET };
        mJavaClass.CallStatic("showRedPacket", body);
    }

    /// <summary>
    /// 上报当前关卡数
    /// </summary>
    public void reportedPlayIndex()
    {
        // The level number reported is always 2, whatever level is actually being played.
        const int play_index = 2;
        mJavaClass.CallStatic("reportedPlayIndex", play_index);
    }

    /// <summary>
    /// 查询关卡
    /// </summary>
    public void queryPlayIndex()
    {
        string[] body = new string[] { GAME_OBJECT, ANDROID_CALLBACK, TAG_QUERY_PLAY_INDEX };
        mJavaClass.CallStatic("queryPlayIndex", body);
    }

    /// <summary>
    /// 查询积分
    /// </summary>
    public void queryIntegration()
    {
        mJavaClass.CallStatic("queryIntegration");
    }

    /// <summary>
    /// 更新积分成功
    /// </summary>
    /// <param name="currentNum">Current number.</param>
    public void UpdateIntegration(string currentNum)
    {
        if (mCurrentIntegration != null)
        {
            mCurrentIntegration.text = "当前积分：" + currentNum;
        }
    }

    /// <summary>
    /// 查询背景音乐的设置
    /// </summary>
    public void queryBgMusicSetting()
    {
        mJavaClass.CallStatic("queryBgMusicCallback", true);
    }

    /// <summary>
    /// 更新背景音乐设置
    /// </summary>
    public void updateBgMusicSetting()
    {
        mJavaClass.CallStatic("updateBgMusicSetting", true);
    }

    /// <summary>
    /// 查询点击音效的设置
    /// </summary>
    public void queryClickMusicSetting()
    {
        mJavaClass.CallStatic("queryClickMusicCallback", true);
    }

    /// <summary>
    /// 更新点击音效设置
    /// </summary>
    public void updateClickMusicSetting()
    {
        mJavaClass.CallStatic("updateClickMusicSetting", true);
    }

    /// <summary>
    /// 查询震动的设置
    /// </summary>
    public void queryVibrationSetting()
    {
        mJavaClass.CallStatic("queryVibrationCallback", true);
    }

    /// <summary>
    /// 更新震动设置
    /// </summary>
    public void updateVibrationSetting()
    {
        mJavaClass.CallStatic("updateVibrationSetting", true);

    }

    /// <summary>
    /// 展示提现弹窗
    /// </summary>
    public void showWithdrawDialog()
    {
        mJavaClass.CallStatic("showWithdrawDialog");
    }

    /// <summary>
    /// 友盟统计
    /// </summary>
    public void uploadDataEvent()
    {
        const string event_id = "事件id";
        mJavaClass.CallStatic("uploadDataEvent", event_id);
    }

    ///-----------------------------------Android回调-----------------------------

    public void androidCallBack(string result)
    {

        /*
                第一个数是tag用于区别是哪个功能的回调
                第二个数是携带的参数
                1 展示红包弹窗
                2 上报关卡数
                3 获取关卡数
                         */


        string tag = result.Substring(0, 1);
        // The callback format is the tag at index 0, a separator at index 1 and the value from index
        // 2 on. A string shorter than two characters throws ArgumentOutOfRangeException.
        string value = result.Substring(2);

        if (mShowLog)
        {
            Debug.Log(TAG + ("androidCallBack 回调收到的参数：result:" + result + ",第一个数：" + tag + ", 第二个数：" + value));
        }

        if (tag == TAG_SHOW_REDPACKET)
        {

        }
        else if (tag == TAG_PLAY_INDEX)
        {

        }
        else if (tag == TAG_QUERY_PLAY_INDEX)
        {
            if (mCurrentPlayIndex != null)
            {
                mCurrentPlayIndex.text = "当前第" + value + "关";
            }
        }

    }

}
