using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host as the player does, with the project's singletons new as in a fresh
/// process, and keeps the log; the steps below play a task as a player would.
/// </summary>
static class Play
{
    public static readonly List<string> Log = new List<string>();
    public static readonly List<string> Errors = new List<string>();

    static Play()
    {
        Application.logMessageReceived += (message, stackTrace, type) =>
        {
            Log.Add(message);
            if (type != LogType.Log)
                Errors.Add(message);
        };
    }

    public static LevelManager Level => LevelManager.Instance;
    public static Face Face => LevelManager.Instance.Face;
    public static MainUi Ui => LevelManager.Instance.MainUi;
    public static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>A new host that has run the loading scene into GameScene.</summary>
    public static GameHost Boot()
    {
        foreach (var singleton in new[] { typeof(LevelManager), typeof(AudioManager) })
            singleton.GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        AndroidJavaClass.calls.Clear();
        Application.openedURLs.Clear();
        Log.Clear();
        Errors.Clear();
        var host = new GameHost();
        host.Run(1.5f);
        return host;
    }

    /// <summary>Boots, sets the level as the Android host does and taps start.</summary>
    public static GameHost Start(int level)
    {
        var host = Boot();
        host.Send("MyCanvas", "GetLevel", level.ToString());
        host.Tap("BtnStart");
        return host;
    }

    /// <summary>Picks the fruit and drags it over each target, waiting out each squeeze.</summary>
    public static void Mix(GameHost host, string fruit, params string[] targets)
    {
        host.Tap(fruit);
        foreach (string target in targets)
        {
            host.Drag("Background", target);
            host.Run(0.8f);
        }
    }

    public static void Foundation(GameHost host)
    {
        Mix(host, "strawberry1", "FounTarget");
        host.Rub("Foundation", "nose", 6);
    }

    public static void MixLips(GameHost host, string first = "strawberry2", string second = "blueberry2")
    {
        Mix(host, first, "LipTarget1", "LipTarget2");
        Mix(host, second, "LipTarget1", "LipTarget2");
    }

    public static void Lipstick(GameHost host)
    {
        MixLips(host);
        host.Run(2.5f);
        host.Rub("Background", "LipMask", 2);
    }

    public static void MixEyes(GameHost host, string first = "strawberry3", string second = "orange3")
    {
        Mix(host, first, "EyeTargetR", "EyeTargetL");
        Mix(host, second, "EyeTargetR", "EyeTargetL");
    }

    public static void EyeShadow(GameHost host)
    {
        MixEyes(host);
        host.Run(2.5f);
        host.Rub("Background", "EyeMaskR", 1.5f);
        host.Rub("Background", "EyeMaskL", 1.5f);
    }

    /// <summary>Rubs the mask in short strokes: it stays until 0.7 of it is erased and goes at once then.</summary>
    public static void RubPastSevenTenths(GameHost host, string mask)
    {
        var erase = GameHost.Find(mask).GetComponent<EraseProgress>();
        for (int i = 0; i < 50 && erase.GetProgress() < 0.7f; i++)
        {
            Assert.True(Shown(mask));
            host.Rub("Background", mask, 0.1f);
        }
        Assert.False(Shown(mask));
    }

    /// <summary>Level 2 (foundation, lipstick) up to the lipstick's fruits.</summary>
    public static GameHost ToLips()
    {
        var host = Start(2);
        Foundation(host);
        host.Tap("PassBtn0");
        return host;
    }

    /// <summary>Plays a level whose tasks are 1, 2, 3, 4 up to the dress step.</summary>
    public static GameHost ToDress(int level)
    {
        var host = Start(level);
        Foundation(host);
        host.Tap("PassBtn0");
        Lipstick(host);
        host.Tap("PassBtn1");
        EyeShadow(host);
        host.Tap("PassBtn2");
        return host;
    }
}
