/*
 * Plays the game end to end: each test boots the host or starts a level through the Play helpers,
 * taps, drags and rubs named objects, moves simulated time with host.Run or single Engine.Frame
 * steps, then checks what is shown, which clips play, where the camera sits and which calls
 * reached the AndroidJavaClass log. Play.Level, Play.Ui and Play.Face reach the level controller,
 * the UI and the current face, and Play.Errors gathers errors raised in play. Engine,
 * SceneManager, AudioManager, SDKManager and the call log are static, so every test begins with
 * Play.Boot, Start, ToLips or ToDress before reading them.
 */
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does for the player or the host, through the host's GameScene, its touches and its messages.</summary>
public class GameTests
{
    static Text Label(string name) => GameHost.Find(name).GetComponent<Text>();
    /// <summary>
    /// Named like its type, so Camera.transform and Camera.ScreenToWorldPoint below read the main
    /// camera, while Camera.main still binds to the static member of the type.
    /// </summary>
    static Camera Camera => Camera.main;

    [Fact]
    public void LoadingScreenHoldsGameSceneAtNinetyPercentThenSwitches()
    {
        Play.Boot();
        var host = new GameHost();
        var loading = GameHost.Find("Panel_Loading").GetComponent<Panel_Loading>();
        // After 0.3 seconds progress has reached 0.9 and holds there because activation is not yet
        // allowed, so Loading stays the active scene.
        host.Run(0.3f);
        Assert.Equal(0.9f, loading.asyncload.progress, 3);
        Assert.False(loading.asyncload.allowSceneActivation);
        Assert.Equal("Loading", SceneManager.activeSceneName);
        // By 0.8 seconds in all, activation has been allowed, the switch to GameScene is done and
        // the loading panel is gone.
        host.Run(0.5f);
        Assert.True(loading.asyncload.isDone);
        Assert.Equal("GameScene", SceneManager.activeSceneName);
        Assert.False(Play.Shown("Panel_Loading"));
        Assert.True(Play.Shown("Game"));
    }

    [Fact]
    public void StartUpShowsTheStartPanelWithMusicOffAndTellsTheHost()
    {
        Play.Boot();
        Assert.NotNull(Play.Level.Get_MyGame());
        Assert.NotNull(Play.Ui);
        // updateLevel(60) makes level 60, the last in the table, current.
        Play.Level.updateLevel(60);
        Assert.Equal(60, Play.Level.dataManager.GetCurLevelData().id);
        Assert.False(AudioManager.Instance.isOpenMusic);
        Assert.Empty(GameHost.SoundsPlaying());
        Assert.True(Play.Shown("BtnStart"));
        Assert.False(Play.Shown("Level") || Play.Shown("Foundation"));
        // Each task has an icon pair, 2k before it is done and 2k + 1 after, as the later tests
        // show; at start only the first of each pair is up.
        Assert.All(new[] { 0, 2, 4, 6 }, i => Assert.True(Play.Shown("PassIcon" + i)));
        Assert.All(new[] { 1, 3, 5, 7 }, i => Assert.False(Play.Shown("PassIcon" + i)));
        Assert.All(Enumerable.Range(1, 4), i => Assert.False(Play.Shown("Step" + i)));
        Assert.Equal(new[] { "com.unity3d.player.AndroidUnityHelper.unityOnStart()" }, AndroidJavaClass.calls);
        // GameScene loaded again: its second SDKManager goes and the first stays.
        var sdk = SDKManager.instance;
        SceneManager.LoadScene("GameScene");
        Engine.Frame(GameHost.FrameTime);
        Assert.Same(sdk, SDKManager.instance);
        Assert.Empty(Play.Errors);
    }

    [Fact]
    public void StartingALevelLoadsItsFaceStepMusicNumberAndAStory()
    {
        // Level 2 gets face (2 - 1) % 3 = 1, hence Face_1(Clone), a BlackFace, and FoundBase1 as
        // the only base shown.
        var host = Play.Start(2);
        Assert.False(Play.Shown("StartPanel"));
        Assert.Equal("Face_1(Clone)", Play.Face.name);
        Assert.Same(Play.Level.Get_MyGame().transform, Play.Face.transform.parent);
        Assert.True(Play.Face is BlackFace);
        Assert.True(Play.Shown("FoundBase1") && !Play.Shown("FoundBase0") && !Play.Shown("FoundBase2"));
        Assert.Equal(Face.MakingStage.MixColor, Play.Face.makingStage);
        Assert.Equal(GameState.Play, Play.Level.gameState);
        Assert.True(Play.Shown("Step1"));
        // Starting a level turns the music on, though boot left it off.
        Assert.Contains("sound/bgm", GameHost.SoundsPlaying());
        Assert.Equal("2", Label("Level").text);
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.uploadDataEvent(click_start)", AndroidJavaClass.calls);
        // One background story shows at start, and all are hidden again within 2.6 seconds.
        Assert.Single(Play.Ui.BGStory, story => story.activeSelf);
        host.Run(2.6f);
        Assert.DoesNotContain(Play.Ui.BGStory, story => story.activeSelf);
    }

    [Fact]
    public void PickingAFruitMovesTheChosenFruitAndShowsTheTargets()
    {
        var host = Play.Start(1);
        var strawberry = GameHost.Find("strawberry1");
        // The tap plays the button clip, copies the fruit's position and sprite onto ChosenFruit,
        // shows the foundation target, switches on the fruit's first child and records it as the
        // face's PickedFruit.
        host.Tap("strawberry1");
        Assert.Contains("sound/btn", GameHost.SoundsPlaying());
        Assert.Equal(strawberry.transform.position, Play.Ui.ChosenFruit.transform.position);
        Assert.Same(strawberry.GetComponent<Image>().sprite, Play.Ui.ChosenFruit.sprite);
        Assert.True(Play.Shown("FounTarget"));
        Assert.True(strawberry.transform.GetChild(0).gameObject.activeSelf);
        Assert.Same(strawberry.GetComponent<FruitInput>(), Play.Face.PickedFruit);
    }

    [Fact]
    public void MixingColoursBlobsThenOpensTheTaskAndSetsTheFaceMaterial()
    {
        var host = Play.Start(2);
        // Dropping the strawberry on FounTarget hides the target and leaves a blob color1(Clone)
        // with material color4.
        Play.Mix(host, "strawberry1", "FounTarget");
        Assert.False(Play.Shown("FounTarget"));
        Assert.Equal("materials/color4", GameHost.Find("color1(Clone)").GetComponent<Renderer>().material.name);
        // The foundation stage begins with the eyes closed and the hands shown but at speed 0.
        Assert.True(Play.Shown("Foundation") && Play.Shown("EyeClose") && !Play.Shown("EyeOpen"));
        Assert.Equal(0, Play.Face.hand.speed);
        Assert.True(Play.Shown("hands"));
        Assert.Equal("Step2", GameHost.Find("Step1").GetComponent<Animator>().currentState);

        // Six seconds of rubbing passes the five the foundation needs, so PassBtn0 is up and leads
        // on to the lips.
        host.Rub("Foundation", "nose", 6);
        host.Tap("PassBtn0");
        Play.Mix(host, "strawberry2", "LipTarget1");
        Assert.Contains("sound/sekuai", GameHost.SoundsPlaying());
        host.Drag("ChosenFruit", "LipTarget2");
        host.Run(0.8f);
        // After the blueberry drop on both lip targets, FruitColor holds two blobs with material
        // color10, and the lips take 1_kouhong1 with the brush and LipMask shown.
        Play.Mix(host, "blueberry2", "LipTarget1", "LipTarget2");
        var blobs = Play.Ui.ChosenFruit.GetComponent<ChosenFruit>().FruitColor;
        Assert.Equal(2, blobs.Count);
        Assert.All(blobs, blob => Assert.Equal("materials/color10", blob.GetComponent<Renderer>().material.name));
        Assert.Equal("materials/1_kouhong1", GameHost.Find("LipOpen").GetComponent<Renderer>().material.name);
        Assert.True(Play.Shown("brush1_UI(Clone)") && Play.Shown("LipMask"));
        Assert.Equal("Step2", GameHost.Find("Step2").GetComponent<Animator>().currentState);
        // 0.3 seconds later the camera has zoomed to the lips, at (0, -3, -10) with size 5.57.
        host.Run(0.3f);
        Assert.Equal(new Vector3(0, -3, -10), Camera.transform.position);
        Assert.Equal(5.57f, Camera.orthographicSize, 3);
    }

    [Fact]
    public void FoundationFinishesAfterFiveSecondsOfMovingAndShowsThePassButton()
    {
        var host = Play.Start(1);
        Play.Mix(host, "strawberry1", "FounTarget");
        // Two seconds of rubbing is not enough; the blob has faded to an alpha between 0.1 and
        // 0.3.
        host.Rub("Foundation", "nose", 2);
        Assert.Equal(0, Play.Face.hand.speed);
        Assert.True(Play.Shown("Foundation"));
        var blob = GameHost.Find("color1(Clone)").GetComponent<SpriteRenderer>();
        Assert.InRange(blob.color.a, 0.1f, 0.3f);
        // Two idle seconds do not finish it, so only time spent rubbing counts toward the five.
        host.Run(2);
        Assert.True(Play.Shown("Foundation"));

        // 3.2 more seconds makes 5.2 of rubbing, past five: taskCnt becomes 1, the hands, closed
        // eyes and blob go, and PassBtn0 appears.
        host.Rub("Foundation", "nose", 3.2f);
        Assert.Equal(1, Play.Face.taskCnt);
        Assert.False(Play.Shown("Foundation") || Play.Shown("hands") || Play.Shown("EyeClose") || Play.Shown("FounClose"));
        Assert.True(Play.Shown("EyeOpen") && Play.Shown("FounOpen") && Play.Shown("PassBtn0"));
        Assert.False(Play.Shown("color1(Clone)"));
        Assert.Single(Play.Ui.Foundation_Display, display => display.activeSelf);
        Assert.True(Play.Shown("PassIcon1") && !Play.Shown("PassIcon0"));
        // The single foundation display is hidden again within 2.6 seconds.
        host.Run(2.6f);
        Assert.DoesNotContain(Play.Ui.Foundation_Display, display => display.activeSelf);
    }

    [Fact]
    public void LipstickBrushRubsTheLipMaskAwayThenTheCameraGoesBack()
    {
        var host = Play.ToLips();
        Play.MixLips(host);
        var brush = Play.Ui.Brush.GetComponent<Brush>();
        var spine = brush.GetComponent<SkeletonGraphic>().AnimationState;
        Assert.Equal("start", spine.GetCurrent(0).ToString());
        // A 0.1-second rub leaves LipMask in place but plays the lipstick clip, turns the spine to
        // idle and fades the first blob below full alpha.
        host.Run(2.5f);
        host.Rub("Background", "LipMask", 0.1f);
        Assert.True(Play.Shown("LipMask"));
        Assert.Contains("sound/lipstick", GameHost.SoundsPlaying());
        Assert.Equal("idle", spine.GetCurrent(0).ToString());
        Assert.True(GameHost.Find("color1(Clone)").GetComponent<SpriteRenderer>().color.a < 1);
        // Dragged right again after the idle loop: the brush stays at the touch and moves right again.
        IDragHandler background = GameHost.Find("Background").GetComponent<BGInput>();
        // The touch starts on the brush, so each 20-pixel step right is taken from where the brush
        // is.
        var touch = new PointerEventData { position = brush.transform.position };
        for (int i = 0; i < 3; i++)
        {
            // The sum is done in Vector3, which defines +; after three steps the touch is 60
            // pixels right of the start.
            touch.position = (Vector3)touch.position + new Vector3(20, 0);
            Input.Set(touch.position, true);
            background.OnDrag(touch);
            Engine.Frame(GameHost.FrameTime);
        }
        Assert.Equal("move_right", spine.GetCurrent(0).ToString());
        Assert.Equal((Vector3)touch.position, brush.transform.position);
        Input.Set(touch.position, false);

        // Rubbing past seven tenths of the mask ends the lips; half a second later the brush is
        // destroyed, Brush is null and the camera is back at (0, 0, -10) with size 10.99.
        Play.RubPastSevenTenths(host, "LipMask");
        host.Run(0.5f);
        Assert.False(Play.Shown("brush1_UI(Clone)") || Play.Shown("LipBrush"));
        Assert.Null(Play.Ui.Brush);
        Assert.Equal(new Vector3(0, 0, -10), Camera.transform.position);
        Assert.Equal(10.99f, Camera.orthographicSize, 3);
        Assert.Single(Play.Ui.Lip_Display, display => display.activeSelf);
        Assert.True(Play.Shown("PassBtn1") && Play.Shown("PassIcon3"));
    }

    [Fact]
    public void EyeShadowDoesTheRightEyeThenTheLeftEyeThenOpensTheEyes()
    {
        // Level 8 has tasks {1, 3}, from (8 - 1) % 5 = 2, so the pass after foundation leads to
        // eye shadow.
        var host = Play.Start(8);
        Play.Foundation(host);
        host.Tap("PassBtn0");
        Play.MixEyes(host);
        Assert.True(Play.Shown("EyeMaskR") && Play.Shown("EyeMaskL") && Play.Shown("EyeShadow4") && Play.Shown("EyeShadow5"));
        Assert.All(Play.Face.eyeShadowMaterail, eye => Assert.Equal("materials/1_yanying4", eye.GetComponent<Renderer>().material.name));
        host.Run(0.3f);
        // The camera works on the right eye first, at (-2, 2, -10) with size 5.57.
        Assert.Equal(new Vector3(-2, 2, -10), Camera.transform.position);
        Assert.Equal(5.57f, Camera.orthographicSize, 3);

        host.Run(2.5f);
        var blobs = Play.Ui.ChosenFruit.GetComponent<ChosenFruit>().FruitColor;
        Play.RubPastSevenTenths(host, "EyeMaskR");
        host.Run(0.5f);
        // Rubbing the right eye fades only the first blob, the second stays at alpha 1, and the
        // camera then moves to the left eye at (2, 2, -10).
        Assert.True(blobs[0].GetComponent<SpriteRenderer>().color.a < 1);
        Assert.Equal(1, blobs[1].GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1, Play.Face.taskCnt);
        Assert.False(Play.Shown("EyeBrushL"));
        Assert.Equal(new Vector3(2, 2, -10), Camera.transform.position);
        Assert.Equal(5.57f, Camera.orthographicSize, 3);

        Play.RubPastSevenTenths(host, "EyeMaskL");
        host.Run(0.5f);
        // taskCnt 2 matches the two tasks of level 8, so isNextLevel turns true, unlike level 2
        // after the first of its two.
        Assert.Equal(2, Play.Face.taskCnt);
        Assert.True(Play.Face.isNextLevel);
        Assert.True(Play.Shown("FullEye") && !Play.Shown("EyeClose"));
        Assert.False(Play.Shown("brush2_UI(Clone)") || Play.Shown("EyeBrushR"));
        Assert.All(Play.Face.eyeShadowMaterail, eye => Assert.True(eye.activeSelf));
        Assert.Single(Play.Ui.Eye_Display, display => display.activeSelf);
        Assert.Equal(new Vector3(0, 0, -10), Camera.transform.position);
        Assert.True(Play.Shown("PassBtn2") && Play.Shown("PassIcon5"));
        Assert.Empty(Play.Errors);
    }

    [Fact]
    public void HairPicksCreateThenSwapTheHairstyle()
    {
        // Level 10 has all four tasks, from (10 - 1) % 5 = 4, and hair is the fourth, so the first
        // pick sets taskCnt to 4.
        var host = Play.ToDress(10);
        Assert.True(Play.Shown("HairGroup0") && Play.Shown("HairGroup1") && !Play.Shown("HairGroup2") && !Play.Shown("HairGroup3"));
        // The first pick hides the Hair panel and puts faxing1_1(Clone) under MyGame, looping
        // idle.
        host.Tap("faxing1_1");
        Assert.False(Play.Shown("Hair"));
        var hair = GameHost.Find("faxing1_1(Clone)");
        Assert.Same(Play.Level.Get_MyGame().transform, hair.transform.parent);
        var idle = hair.GetComponent<SkeletonAnimation>().state.GetCurrent(0);
        Assert.True(idle.ToString() == "idle" && idle.Loop);
        Assert.True(Play.Shown("PassBtn3") && Play.Shown("PassIcon7") && !Play.Shown("PassIcon6"));
        Assert.Equal(4, Play.Face.taskCnt);

        // A second pick replaces the hairstyle, turns off the old button's first child and leaves
        // taskCnt at 4, so a swap does not count twice.
        host.Tap("faxing1_2");
        Assert.False(Play.Shown("faxing1_1(Clone)"));
        Assert.True(Play.Shown("faxing1_2(Clone)"));
        Assert.False(GameHost.Find("faxing1_1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(4, Play.Face.taskCnt);
        host.Tap("faxing1_1");
        Assert.True(Play.Shown("faxing1_1(Clone)") && !Play.Shown("faxing1_2(Clone)"));
    }

    [Fact]
    public void PassButtonHidesTheStepAndShowsTheNextTask()
    {
        var host = Play.Start(2);
        // Level 2 has tasks {1, 2}, so one finished task does not end the level.
        Play.Foundation(host);
        Assert.False(Play.Face.isNextLevel);
        Assert.True(Play.Shown("PassIcon0") && !Play.Shown("PassIcon1"));
        int newTasks = 0;
        Play.Level.onActionNewTask += cnt => newTasks++;
        // Passing hides Step1 and PassBtn0, shows Step2, keeps the state at Play and raises
        // onActionNewTask once.
        host.Tap("PassBtn0");
        Assert.False(Play.Shown("Step1") || Play.Shown("PassBtn0"));
        Assert.True(Play.Shown("Step2"));
        Assert.Equal(GameState.Play, Play.Level.gameState);
        Assert.Equal(1, newTasks);
        // Invoking the same button's onClick again leaves the count at 1.
        Play.Ui.PassBtn[0].onClick.Invoke();
        Assert.Equal(1, newTasks);
    }

    [Fact]
    public void WinningLevelOneShowsStatementScoreAndTheNextLevelPanel()
    {
        var host = Play.Start(1);
        Play.Foundation(host);
        // Level 1 has only the foundation, so this pass wins: music stops, the level label hides
        // and the state goes to WaitForStart.
        host.Tap("PassBtn0");
        Assert.False(AudioManager.Instance.isOpenMusic || Play.Shown("Level"));
        Assert.Equal(GameState.WaitForStart, Play.Level.gameState);
        // The statement appears between 2.9 and 3.1 seconds after the win, with LevelIndex already
        // 2 and reported to the host.
        host.Run(2.9f);
        Assert.DoesNotContain(Play.Ui.Statement, statement => statement.activeSelf);
        host.Run(0.2f);
        Assert.Single(Play.Ui.Statement, statement => statement.activeSelf);
        Assert.Equal(2, Play.Level.dataManager.LevelIndex);
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.reportedPlayIndex(2)", AndroidJavaClass.calls);
        // A second later one score shows, with sound/A for the first score and sound/BCD for any
        // other.
        host.Run(1);
        var score = Play.Ui.Score.Single(s => s.activeSelf);
        Assert.Contains(score == Play.Ui.Score[0] ? "sound/A" : "sound/BCD", GameHost.SoundsPlaying());
        Assert.False(Play.Shown("NextLevelPanel"));
        // The next level panel appears between 4.1 and 5.8 seconds and logs to_results.
        host.Run(1.7f);
        Assert.True(Play.Shown("NextLevelPanel"));
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.uploadDataEvent(to_results)", AndroidJavaClass.calls);
        Assert.Empty(Play.Errors);
    }

    [Fact]
    public void NextLevelReplacesFaceAndHairstyleAndMakesButtonsUsableAgain()
    {
        // Level 5 has all four tasks; the hair pick and pass end it, and seven seconds bring up
        // the next level panel.
        var host = Play.ToDress(5);
        host.Tap("faxing2_1");
        host.Tap("PassBtn3");
        host.Run(7);
        var oldFace = Play.Face;
        var oldHair = Play.Ui.hair;
        host.Tap("BtnNextLevel");
        Assert.False(Play.Shown("NextLevelPanel"));
        Assert.DoesNotContain(Play.Ui.Statement.Concat(Play.Ui.Score), panel => panel.activeSelf);
        // The face and hair held from before compare equal to null once the next level begins.
        Assert.True(oldFace == null && oldHair == null);
        // Level 6 uses face (6 - 1) % 3 = 2, hence Face_2(Clone).
        Assert.Equal("Face_2(Clone)", Play.Face.name);
        Assert.True(Play.Shown("Step1") && Play.Shown("Level"));
        Assert.Equal("6", Label("Level").text);
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.uploadDataEvent(click_next)", AndroidJavaClass.calls);
        Assert.Contains("sound/bgm", GameHost.SoundsPlaying());
        Assert.Single(Play.Ui.BGStory, story => story.activeSelf);
        // isHairReady is reset and fruits react again, as a tap shows FounTarget.
        Assert.False(Play.Ui.isHairReady);
        host.Tap("strawberry1");
        Assert.True(Play.Shown("FounTarget"));
        Assert.Empty(Play.Errors);
    }

    [Fact]
    public void WithdrawButtonAsksTheHostForItsDialog()
    {
        var host = Play.Boot();
        host.Tap("BtnWithdraw");
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.uploadDataEvent(click_withdraw)", AndroidJavaClass.calls);
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.showWithdrawDialog()", AndroidJavaClass.calls);
    }

    [Fact]
    public void BridgeCallsReachTheHostHelperClassWithTheirArguments()
    {
        Play.Boot();
        // Cleared so the log holds only the calls below, in the order made.
        AndroidJavaClass.calls.Clear();
        var sdk = SDKManager.instance;
        sdk.showRedPacket();
        sdk.reportedPlayIndex(7);
        sdk.queryPlayIndex();
        sdk.queryIntegration();
        sdk.queryBgMusicSetting();
        sdk.updateBgMusicSetting(false);
        sdk.queryClickMusicSetting();
        sdk.updateClickMusicSetting(true);
        sdk.queryVibrationSetting();
        sdk.updateVibrationSetting(false);
        sdk.showWithdrawDialog();
        sdk.eventClickStart();
        sdk.eventClickSetting();
        sdk.eventClickWithdraw();
        sdk.eventToResults();
        sdk.eventClickNext();
        // Calls that expect a reply pass MyCanvas, androidCallBack and a request number; each
        // settings query is logged as its callback with True.
        var expected = new[]
        {
            "showRedPacket(MyCanvas, androidCallBack, 1)", "reportedPlayIndex(7)", "queryPlayIndex(MyCanvas, androidCallBack, 3)",
            "queryIntegration()", "queryBgMusicCallback(True)", "updateBgMusicSetting(False)", "queryClickMusicCallback(True)",
            "updateClickMusicSetting(True)", "queryVibrationCallback(True)", "updateVibrationSetting(False)", "showWithdrawDialog()",
            "uploadDataEvent(click_start)", "uploadDataEvent(click_setting)", "uploadDataEvent(click_withdraw)",
            "uploadDataEvent(to_results)", "uploadDataEvent(click_next)",
        };
        Assert.Equal(expected.Select(call => "com.unity3d.player.AndroidUnityHelper." + call), AndroidJavaClass.calls);
    }

    [Fact]
    public void HostRepliesSetLevelAmountIntegrationAndPlayIndex()
    {
        var host = Play.Boot();
        host.Send("MyCanvas", "GetLevel", "7");
        host.Send("MyCanvas", "GetHongBaoAmount", "250");
        host.Send("MyCanvas", "UpdateIntegration", "30");
        // The reply 3_12 begins with the 3 that queryPlayIndex sends, and its 12 lands in the
        // PlayIndex label.
        host.Send("MyCanvas", "androidCallBack", "3_12");
        Assert.Equal(7, Play.Level.dataManager.LevelIndex);
        Assert.Equal("7", Play.Ui.Level.text);
        // The amount shows as sent, while integration and play index are set inside fixed text.
        Assert.Equal("250", Label("HongBao").text);
        Assert.Equal("当前积分：30", Label("Integration").text);
        Assert.Equal("当前第12关", Label("PlayIndex").text);
    }

    [Fact]
    public void LoadedFacePartsTakeTheirPresetSprites()
    {
        // Level 3 uses face (3 - 1) % 3 = 2, so each of the 18 parts, inactive ones included, must
        // carry preset 2's sprite for its type and be shown.
        Play.Start(3);
        var presets = new Dictionary<int, FaceData>();
        FaceData.InitData(presets);
        var parts = Play.Face.GetComponentsInChildren<Part>(true);
        Assert.Equal(18, parts.Length);
        Assert.All(parts, part =>
        {
            Assert.Equal(presets[2].PartDictionary[part.type].texture2DName, part.GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(part.gameObject.activeSelf);
        });
        Assert.Equal("Sprites/face/type_1/face1_9", GameHost.Find("earL").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void MouseMovesTheBrushToTheWorldPointLess530Pixels()
    {
        var host = Play.ToLips();
        Play.MixLips(host);
        var brush = Play.Ui.Brush.GetComponent<Brush>();
        var isWait = typeof(Brush).GetProperty("isWait");
        host.Run(0.3f);
        Vector3 start = brush.transform.position;
        // At 0.3 seconds a mouse press does not move the brush yet.
        Input.Set(new Vector3(800, 900), true, false);
        Engine.Frame(GameHost.FrameTime);
        Assert.Equal(start, brush.transform.position);
        Input.Set(new Vector3(800, 900), false, false);
        host.Run(2.2f);
        Input.Set(new Vector3(800, 900), true, false);
        Engine.Frame(GameHost.FrameTime);
        // A press at (800, 900) after 2.5 seconds moves the brush to the world point of (800 -
        // 530, 900 - 530) = (270, 370), with z set to 0.
        Vector3 expected = Camera.ScreenToWorldPoint(new Vector3(270, 370));
        Assert.Equal(new Vector3(expected.x, expected.y, 0), brush.transform.position);
        Assert.True((bool)isWait.GetValue(brush));
        // isWait is forced false through reflection, and the release sets it true again.
        isWait.SetValue(brush, false);
        Input.Set(new Vector3(800, 900), false, false);
        Engine.Frame(GameHost.FrameTime);
        Assert.True((bool)isWait.GetValue(brush));
    }

    [Fact]
    public void MixTargetsTurnAQuarterDegreeAFrame()
    {
        var host = Play.Start(1);
        host.Tap("strawberry1");
        var target = GameHost.Find("FounTarget").transform;
        // After one frame z reads before + 0.25, as Rotate adds straight to the stored angles.
        float before = target.localEulerAngles.z;
        Engine.Frame(GameHost.FrameTime);
        Assert.Equal(before + 0.25f, target.localEulerAngles.z, 4);
    }
}
