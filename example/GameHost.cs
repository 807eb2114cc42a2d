// Stands in for the Unity player and the phone's screen: it loads the first scene, runs frames in game time,
// turns a touch script into the pointer events and Input the scripts read, passes the Android host's
// messages on and prints what is on screen.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameHost
{
    public const float FrameTime = 1f / 30;
    const int RubRows = 5;

    /// <summary>Starts over: registers the scenes and prefabs and loads the loading scene, as the player does.</summary>
    public GameHost()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Loading");
    }

    public void Run(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FrameTime)); i++)
            Engine.Frame(FrameTime);
    }

    public static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object named " + name);

    static Vector3 ScreenPoint(GameObject go) => go.transform is RectTransform ? go.transform.position : Camera.main.WorldToScreenPoint(go.transform.position);

    /// <summary>Hands the event to each active script of go that takes it, as the EventSystem does.</summary>
    static void Deliver<T>(GameObject go, Action<T> handle)
    {
        foreach (var handler in go.GetComponents<T>())
        {
            if ((handler as Behaviour).isActiveAndEnabled)
                Safely(() => handle(handler));
        }
    }

    static void Safely(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>Presses the pointer on the object and hands it the pointer-down event.</summary>
    static PointerEventData Press(GameObject go)
    {
        var data = new PointerEventData { position = ScreenPoint(go) };
        Input.Set(data.position, true);
        Deliver<IPointerDownHandler>(go, h => h.OnPointerDown(data));
        return data;
    }

    /// <summary>A touch on the object: its pointer-down handlers, then its button's onClick.</summary>
    public void Tap(string name)
    {
        var go = Find(name);
        var data = Press(go);
        Engine.Frame(FrameTime);
        Input.Set(data.position, false);
        var button = go.GetComponent<Button>();
        if (button != null && button.isActiveAndEnabled)
            Safely(button.onClick.Invoke);
        Engine.Frame(FrameTime);
    }

    /// <summary>Press on the object, move to the target's screen position in half a second, release.</summary>
    public void Drag(string name, string target)
    {
        var from = ScreenPoint(Find(name));
        var to = ScreenPoint(Find(target));
        Stroke(name, 0.5f, t => from + (to - from) * Math.Min(1f, t / 0.5f));
    }

    /// <summary>Press on the object and sweep back and forth over the target's area for that long, a row pass a second.</summary>
    public void Rub(string name, string target, float seconds)
    {
        var area = Find(target);
        var erase = area.GetComponent<EraseProgress>();
        Vector2 size = erase != null ? erase.size : new Vector2(1, 1);
        Stroke(name, seconds, t =>
        {
            float phase = Time.time % 1f * RubRows;
            int row = (int)phase;
            float along = row % 2 == 0 ? phase - row : 1 - (phase - row);
            var offset = new Vector3(along - 0.5f, (row + 0.5f) / RubRows - 0.5f);
            if (area.transform is RectTransform)
                return area.transform.position + offset * 200;
            return Camera.main.WorldToScreenPoint(area.transform.position + new Vector3(offset.x * size.x, offset.y * size.y));
        });
    }

    void Stroke(string name, float seconds, Func<float, Vector3> pointAt)
    {
        var go = Find(name);
        var data = Press(go);
        Deliver<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
        for (float t = 0; t < seconds; t += FrameTime)
        {
            data.position = pointAt(t);
            Input.Set(data.position, true);
            Deliver<IDragHandler>(go, h => h.OnDrag(data));
            Engine.Frame(FrameTime);
        }
        Input.Set(data.position, false);
        Deliver<IEndDragHandler>(go, h => h.OnEndDrag(data));
        Engine.Frame(FrameTime);
    }

    /// <summary>What the Android host does: the named object's method gets the string.</summary>
    public void Send(string objectName, string method, string arg)
    {
        Safely(() => Find(objectName).SendMessage(method, arg));
        Engine.Frame(FrameTime);
    }

    /// <summary>The clips that the audio sources of the loaded scenes are playing.</summary>
    public static string[] SoundsPlaying() => Engine.LiveObjects().Select(go => go.GetComponent<AudioSource>())
        .Where(s => s != null && s.isPlaying).Select(s => s.clip.name).ToArray();

    /// <summary>Each active object with what it shows, the camera and the sounds playing.</summary>
    public string Show()
    {
        var text = new StringBuilder();
        var camera = Camera.main;
        text.AppendLine($"scene {SceneManager.activeSceneName}, time {Time.time:F2}");
        if (camera != null)
            text.AppendLine($"camera {camera.transform.position} size {camera.orthographicSize:F2}");
        text.AppendLine("sounds playing: " + string.Join(", ", SoundsPlaying()));
        foreach (var go in Engine.LiveObjects().Where(go => go.activeInHierarchy))
        {
            int depth = 0;
            for (var t = go.transform.parent; t != null; t = t.parent)
                depth++;
            text.Append(new string(' ', 2 * depth)).Append(go.name);
            if (go.GetComponent<Text>() is Text label)
                text.Append($" text \"{label.text}\"");
            if (go.GetComponent<Image>()?.sprite is Sprite sprite)
                text.Append(" sprite " + sprite.name);
            if (go.GetComponent<Renderer>() is Renderer renderer && renderer.material != null)
                text.Append(" material " + renderer.material.name);
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer spriteRenderer)
                text.Append((spriteRenderer.sprite != null ? " sprite " + spriteRenderer.sprite.name : "") + (spriteRenderer.color.a < 1 ? $" alpha {spriteRenderer.color.a:F2}" : ""));
            if (go.GetComponent<Animator>() is Animator animator && (animator.currentState != "" || animator.speed != 1))
                text.Append($" animator {animator.currentState} speed {animator.speed}");
            var spine = go.GetComponent<SkeletonGraphic>()?.AnimationState ?? go.GetComponent<SkeletonAnimation>()?.state;
            if (spine?.GetCurrent(0) is Spine.TrackEntry entry)
                text.Append($" spine {entry}{(entry.Loop ? " (loop)" : "")}");
            text.AppendLine();
        }
        return text.ToString();
    }

    /// <summary>One line of a touch script: tap, drag, rub, wait, send or show.</summary>
    public void Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Seconds(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "tap": Tap(words[1]); break;
            case "drag": Drag(words[1], words[2]); break;
            case "rub": Rub(words[1], words[2], Seconds(3)); break;
            case "wait": Run(Seconds(1)); break;
            case "send": Send(words[1], words[2], words.Length > 3 ? words[3] : ""); break;
            case "show": Console.Write(Show()); break;
            default: throw new ArgumentException("unknown command: " + line);
        }
    }
}
