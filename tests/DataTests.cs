/*
 * Checks DataManager's level table, the wrap after the last level is won, and the Vector2 Rotate
 * extension.
 */
using System.Collections.Generic;
using SyveNo.Extensions;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void LevelsCycleFiveTaskListsAndThreeFacesUpToSixty()
    {
        // Level n uses cycle[(n - 1) % 5] and face (n - 1) % 3; level 7 gives tasks {1, 2} and
        // face 0.
        var cycle = new[] { new[] { 1 }, new[] { 1, 2 }, new[] { 1, 3 }, new[] { 1, 2, 3 }, new[] { 1, 2, 3, 4 } };
        var data = new DataManager();
        data.Awk();
        for (int level = 1; level <= 60; level++)
        {
            data.LevelIndex = level;
            Assert.Equal(cycle[(level - 1) % 5], data.GetCurLevelData().Task);
            Assert.Equal((level - 1) % 3, data.GetCurLevelData().FaceId);
        }
        data.LevelIndex = 61;
        // There is no level 61, so the lookup throws.
        Assert.Throws<KeyNotFoundException>(() => data.GetCurLevelData());
    }

    [Fact]
    public void VictoryOnLevelSixtyWrapsToOne()
    {
        var host = Play.Boot();
        host.Send("MyCanvas", "GetLevel", "60");
        Play.Level.Victory();
        Assert.Equal(1, Play.Level.dataManager.LevelIndex);
        Assert.Contains("com.unity3d.player.AndroidUnityHelper.reportedPlayIndex(1)", AndroidJavaClass.calls);
    }

    [Fact]
    public void RotateTurnsCounterclockwise()
    {
        // Turning (1, 0) by 90 degrees gives (0, 1), a counterclockwise turn, checked to four
        // places.
        Vector2 turned = new Vector2(1, 0).Rotate(90);
        Assert.Equal(0, turned.x, 4);
        Assert.Equal(1, turned.y, 4);
    }
}
