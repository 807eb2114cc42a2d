/*
 * Each test plays a level through the Play helpers and checks one rule the game's steps depend on:
 * fruit pairing, which fruit taps are accepted, the brush's freeze time, and how replies from the
 * Android host are handled. Play.Boot resets the singletons and the log for every run, so a test
 * can boot more than once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the game's steps rest on.</summary>
public class RuleTests
{
    /// <summary>
    /// The null-conditional returns null while LipOpen still has no material.
    /// </summary>
    static string LipMaterial() => GameHost.Find("LipOpen").GetComponent<Renderer>().material?.name;

    [Fact]
    public void FruitPairsAreFoundInEitherOrderAndUnlistedPairsLeaveTheMaterial()
    {
        var host = Play.ToLips();
        // This is the reverse of MixLips' default order (strawberry2, then blueberry2), yet it
        // gives the same color and material.
        Play.MixLips(host, "blueberry2", "strawberry2");
        Assert.All(Play.Ui.ChosenFruit.GetComponent<ChosenFruit>().FruitColor, blob => Assert.Equal("materials/color10", blob.GetComponent<Renderer>().material.name));
        Assert.Equal("materials/1_kouhong1", LipMaterial());

        host = Play.ToLips();
        // This pair has no material, so LipOpen keeps none and a line is logged, but the brush
        // still appears.
        Play.MixLips(host, "chocolate2", "milk2");
        Assert.Null(LipMaterial());
        Assert.Contains("No such material", Play.Log);
        Assert.True(Play.Shown("brush1_UI(Clone)"));
    }

    [Fact]
    public void FruitTapsInUseOrOutsidePlayChangeNothingAndASecondFruitReleasesTheFirst()
    {
        var host = Play.Start(2);
        host.Tap("strawberry1");
        host.Run(1.1f);
        // A second tap on the fruit already picked plays no button sound.
        host.Tap("strawberry1");
        Assert.DoesNotContain("sound/btn", GameHost.SoundsPlaying());
        host.Drag("Background", "FounTarget");
        Assert.Equal(GameState.Swap, Play.Level.gameState);
        // While the state is Swap, a tap on another fruit neither picks it nor shows its marker.
        host.Tap("milk1");
        Assert.False(GameHost.Find("milk1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(FruitType.strawberry, Play.Face.PickedFruit.FruitType);
        host.Run(0.8f);
        host.Rub("Foundation", "nose", 6);
        host.Tap("PassBtn0");

        Play.Mix(host, "strawberry2", "LipTarget1");
        Assert.Single(Play.Ui.ChosenFruit.GetComponent<ChosenFruit>().FruitColor);
        // After one strawberry squeeze, tapping blueberry clears the chosen colors and hides
        // strawberry's marker.
        host.Tap("blueberry2");
        Assert.False(GameHost.Find("strawberry2").transform.GetChild(0).gameObject.activeSelf);
        Assert.Empty(Play.Ui.ChosenFruit.GetComponent<ChosenFruit>().FruitColor);
        Assert.Equal(FruitType.blueberry, Play.Face.PickedFruit.FruitType);
        host.Tap("strawberry2");
        Assert.Equal(FruitType.strawberry, Play.Face.PickedFruit.FruitType);
    }

    [Fact]
    public void BrushIsReadyAndTheGamePlaysOnlyAfterItsFreezeTime()
    {
        var host = Play.ToLips();
        Play.MixLips(host);
        var brush = Play.Ui.Brush.GetComponent<Brush>();
        // At 2.1 s the brush is not ready, and by 2.4 s it is, so Lipstick's wait of 2.5 s is
        // enough.
        host.Run(2.1f);
        Assert.False(brush.isReady);
        Assert.Equal(GameState.Swap, Play.Level.gameState);
        host.Run(0.3f);
        Assert.True(brush.isReady);
        Assert.Equal(GameState.Play, Play.Level.gameState);
    }

    [Fact]
    public void HostRepliesWithAnotherTagOnlyLogAndABadLevelLeavesTheLevel()
    {
        var host = Play.Boot();
        // With level 9 set, the reply "1_5" leaves PlayIndex empty and only logs "result:1_5".
        host.Send("MyCanvas", "GetLevel", "9");
        host.Send("MyCanvas", "androidCallBack", "1_5");
        Assert.Equal("", GameHost.Find("PlayIndex").GetComponent<Text>().text);
        Assert.Contains(Play.Log, line => line.Contains("result:1_5"));

        // A non-numeric level logs a FormatException and leaves level 9 in place.
        host.Send("MyCanvas", "GetLevel", "nine");
        Assert.Contains(Play.Errors, error => error.StartsWith("FormatException"));
        Assert.Equal(9, Play.Level.dataManager.LevelIndex);
        Assert.Equal("9", Play.Ui.Level.text);
    }

    [Fact]
    public void EarlierBridgeShowsTheWholeLevelOfAReply()
    {
        // A bridge built here with its own Text shows 12 for the reply "3_12".
        var bridge = new GameObject("OldBridge").AddComponent<UnityAndroidHelper>();
        bridge.mCurrentPlayIndex = new GameObject("OldPlayIndex").AddComponent<Text>();
        bridge.androidCallBack("3_12");
        Assert.Equal("当前第12关", bridge.mCurrentPlayIndex.text);
    }
}
