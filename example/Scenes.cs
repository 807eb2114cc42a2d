// Stands in for the Unity project's scene and prefab files, which are not written: it registers the layer
// "MixTarget", builds the prefabs under the paths the scripts load and builds the loading scene and
// GameScene in code, with every field the scripts read filled. Art is blank placeholders.
using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds every scene and prefab in code, naming, placing and wiring each object as the scripts and
/// GameHost expect. GameHost finds objects by these names and throws ArgumentException for a name
/// with no active object, so renaming one here breaks any touch script that uses it.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registered under the name "MixTarget" in Register and given to every target that Face makes,
    /// so the layer name and the targets' layer agree.
    /// </summary>
    public const int MixTargetLayer = 8;
    /// <summary>
    /// UI position of the full-screen pieces: the background, the foundation, the chosen fruit, the
    /// loading slider and every panel from Panels.
    /// </summary>
    static readonly Vector3 ScreenCentre = new Vector3(540, 960);

    public static void Register()
    {
        Engine.RegisterLayer("MixTarget", MixTargetLayer);
        for (int i = 0; i < 3; i++)
        {
            // A copy per pass. The lambdas run later, on each load, and capturing i itself would
            // give all three the value 3 that ends the loop.
            int id = i;
            Engine.RegisterPrefab("face/Face_" + id, () => Face(id));
        }
        Engine.RegisterPrefab("animation/brush1/brush1_UI", () => Brush("brush1_UI"));
        Engine.RegisterPrefab("animation/brush2/brush2_UI", () => Brush("brush2_UI"));
        // One prefab per HairType, under paths such as animation/faxing1_1/faxing1_1. The foreach
        // variable is fresh on each pass, so each lambda keeps its own hair.
        foreach (HairType hair in Enum.GetValues(typeof(HairType)))
            Engine.RegisterPrefab($"animation/{hair}/{hair}", () => Hairstyle(hair.ToString()));
        Engine.RegisterPrefab("color/color1", () => new GameObject("color1", typeof(SpriteRenderer), typeof(Animator)));
        // Loading builds the scene that GameHost's constructor loads first.
        Engine.RegisterScene("Loading", Loading);
        Engine.RegisterScene("GameScene", GameScene);
    }

    /// <summary>
    /// Parents with worldPositionStays false and then sets localPosition, so position is relative
    /// to the parent, or to the world when parent is null. The active flag is applied last.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 position, bool active, params Type[] components)
    {
        var go = new GameObject(name, components);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>A UI object: its position is in screen pixels, as on an overlay canvas.</summary>
    static GameObject Ui(string name, Transform parent, Vector3 position, bool active, params Type[] components)
    {
        // RectTransform goes first in the list. GameHost reads the position of a RectTransform as
        // screen pixels and sends any other transform through Camera.main.WorldToScreenPoint. Rub
        // sweeps such an area 200 pixels wide.
        var types = new List<Type> { typeof(RectTransform) };
        types.AddRange(components);
        return Make(name, parent, position, active, types.ToArray());
    }

    /// <summary>
    /// Makes count hidden panels named name0 to name(count-1), for example Score0 to Score3, all at
    /// ScreenCentre.
    /// </summary>
    static List<GameObject> Panels(string name, int count, Transform parent)
    {
        var list = new List<GameObject>();
        for (int i = 0; i < count; i++)
            list.Add(Ui(name + i, parent, ScreenCentre, false));
        return list;
    }

    static Button Btn(string name, Transform parent, Vector3 position, UnityAction onClick, bool active = true)
    {
        // Listeners run in the order they were added: PlaySound first, then onClick. With onClick
        // null the button only plays its sound. GameHost.Tap skips the onClick of an inactive
        // button.
        var button = Ui(name, parent, position, active, typeof(Image), typeof(Button), typeof(PlaySound)).GetComponent<Button>();
        var sound = button.GetComponent<PlaySound>();
        sound.name = "btn";
        button.onClick.AddListener(sound.MyPlaySound);
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    static Text Label(string name, Transform parent, Vector3 position, string text = "")
    {
        var label = Ui(name, parent, position, true, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A fruit or hair button with its sprite, its Animator and its hidden "Picked" child.</summary>
    static GameObject Pickable(string name, string art, Transform parent, Vector3 position, Type script)
    {
        var go = Ui(name, parent, position, true, typeof(Image), typeof(Animator), script);
        // The sprite comes from Resources at Sprites/ui/ plus art, for example
        // Sprites/ui/chocolate.
        go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Sprites/ui/" + art);
        // This is the only child made here, so GameScene takes it back with GetChild(0) as the
        // script's Picked object.
        Ui("Picked", go.transform, Vector3.zero, true);
        return go;
    }

    static void Loading()
    {
        var panel = Ui("Panel_Loading", null, Vector3.zero, true, typeof(Panel_Loading)).GetComponent<Panel_Loading>();
        // The slider is the only field of Panel_Loading filled in.
        panel.LoadSlider = Ui("Slider", panel.transform, ScreenCentre, true, typeof(Slider)).GetComponent<Slider>();
    }

    static void GameScene()
    {
        var cameraObj = Make("Main Camera", null, new Vector3(0, 0, -10), true, typeof(Camera));
        // Camera.main finds the camera by this tag. GameHost and EraseProgress both go through
        // Camera.main to map between screen and world points.
        cameraObj.tag = "MainCamera";
        var camera = cameraObj.GetComponent<Camera>();
        camera.orthographicSize = 10.99f;

        var game = Make("Game", null, Vector3.zero, true, typeof(Game)).GetComponent<Game>();
        // AudioManager.LoadAudioSource takes MusicPlayer and SoundPlayerList from Game. PlaySound
        // uses the first of the four sources that is not playing, so a fifth sound asked for while
        // four play is dropped.
        game.MusicPlayer = Make("Music", game.transform, Vector3.zero, true, typeof(AudioSource)).GetComponent<AudioSource>();
        game.MusicPlayer.clip = Resources.Load<AudioClip>("sound/bgm");
        game.MusicPlayer.loop = true;
        game.SoundPlayerList = new List<AudioSource>();
        for (int i = 0; i < 4; i++)
            game.SoundPlayerList.Add(Make("Sound" + i, game.transform, Vector3.zero, true, typeof(AudioSource)).GetComponent<AudioSource>());

        var canvas = Ui("MyCanvas", null, Vector3.zero, true).transform;
        Ui("Background", canvas, ScreenCentre, true, typeof(Image), typeof(BGInput));
        var ui = canvas.gameObject.AddComponent<MainUi>();
        game.MainUi = ui;
        ui.MainCamere = camera;
        // World positions, with no parent, for the camera to move to. Entry 0 is at the face
        // origin, 1 at the lips' y -3, and 2 and 3 at the eyes, x -2 and 2, y 2, matching Face's
        // layout. z -10 matches the camera's own.
        ui.CameraPos = new List<GameObject>
        {
            Make("CameraPos0", null, new Vector3(0, 0, -10), true),
            Make("CameraPos1", null, new Vector3(0, -3, -10), true),
            Make("CameraPos2", null, new Vector3(-2, 2, -10), true),
            Make("CameraPos3", null, new Vector3(2, 2, -10), true),
        };
        ui.AllFoundFruit = new List<GameObject>();
        for (int i = 0; i < 3; i++)
            ui.AllFoundFruit.Add(Make("FoundBase" + i, game.transform, Vector3.zero, true, typeof(SpriteRenderer)));

        ui.Start = Ui("StartPanel", canvas, Vector3.zero, true);
        // Btn_StartGame is bound to this ui, so it runs on the MainUi component of MyCanvas.
        Btn("BtnStart", ui.Start.transform, new Vector3(540, 700), ui.Btn_StartGame);
        ui.Level = Label("Level", canvas, new Vector3(540, 1850));
        ui.HongBaoAmount = Label("HongBao", canvas, new Vector3(900, 1850), "0");

        ui.MaxStep = new List<GameObject>();
        for (int s = 1; s <= 4; s++)
        {
            // Step1 to Step4 each get an Animator. MaxStep[0] to MaxStep[2] get fruit buttons, and
            // Step4 holds the hair groups instead.
            var step = Ui("Step" + s, canvas, Vector3.zero, true, typeof(Animator));
            ui.MaxStep.Add(step);
            if (s == 4)
                continue;
            int x = 50;
            // One button for each FruitType except none, 11 per step. The step number in each name
            // keeps names unique (chocolate1, milk1 and so on). x starts at 50 and grows by 98,
            // ending at 1030 for shinning.
            foreach (FruitType fruit in Enum.GetValues(typeof(FruitType)))
            {
                if (fruit == FruitType.none)
                    continue;
                var button = Pickable(fruit.ToString() + s, fruit.ToString(), step.transform, new Vector3(x, 150), typeof(FruitInput));
                var input = button.GetComponent<FruitInput>();
                input.FruitType = fruit;
                input.Picked = button.transform.GetChild(0).gameObject;
                x += 98;
            }
        }
        // Hair groups: face 0 uses groups 0 and 1, face 1 group 2 and face 2 group 3, one hairstyle each.
        ui.AllHairObj = new List<GameObject>();
        foreach (HairType hair in Enum.GetValues(typeof(HairType)))
        {
            // Each group is a child of Step4 holding one hairstyle button. By HairType's order the
            // buttons sit at x 200, 420, 640 and 860.
            var group = Ui("HairGroup" + (int)hair, ui.MaxStep[3].transform, Vector3.zero, true);
            ui.AllHairObj.Add(group);
            var button = Pickable(hair.ToString(), hair.ToString(), group.transform, new Vector3(200 + 220 * (int)hair, 150), typeof(HairInput));
            var input = button.GetComponent<HairInput>();
            input.HairType = hair;
            input.Picked = button.transform.GetChild(0).gameObject;
        }

        ui.PassBtn = new List<Button>();
        ui.PassIcon = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            // The four pass buttons share one spot and start hidden. Having no onClick, they only
            // play a sound when tapped. Each pass i gets two icons, list entries 2i and 2i+1, at
            // the same x of 150 + 200 * i.
            ui.PassBtn.Add(Btn("PassBtn" + i, canvas, new Vector3(950, 400), null, false));
            ui.PassIcon.Add(Ui("PassIcon" + (2 * i), canvas, new Vector3(150 + 200 * i, 1750), true));
            ui.PassIcon.Add(Ui("PassIcon" + (2 * i + 1), canvas, new Vector3(150 + 200 * i, 1750), true));
        }

        ui.Foundation = Ui("Foundation", canvas, ScreenCentre, true, typeof(Foundation));
        // ChosenFruit starts hidden, and MainUi keeps only its Image.
        var chosen = Ui("ChosenFruit", canvas, ScreenCentre, false, typeof(Image), typeof(Animator), typeof(ChosenFruit));
        ui.ChosenFruit = chosen.GetComponent<Image>();
        // Two each of the story and display panels, three statements and four scores.
        ui.BGStory = Panels("Story", 2, canvas);
        ui.Foundation_Display = Panels("FoundDisplay", 2, canvas);
        ui.Lip_Display = Panels("LipDisplay", 2, canvas);
        ui.Eye_Display = Panels("EyeDisplay", 2, canvas);
        ui.Dress_Display = Panels("DressDisplay", 2, canvas);
        ui.Statement = Panels("Statement", 3, canvas);
        ui.Score = Panels("Score", 4, canvas);
        ui.NextLevel = Ui("NextLevelPanel", canvas, Vector3.zero, false);
        Btn("BtnNextLevel", ui.NextLevel.transform, new Vector3(540, 700), ui.Btn_NextLevel);
        ui.Setting = SettingPanel(canvas);
        // BtnSetting is made on the canvas, not inside the hidden Setting panel.
        Btn("BtnSetting", canvas, new Vector3(80, 1850), ui.Btn_Setting);
        Btn("BtnWithdraw", canvas, new Vector3(1000, 1850), ui.Btn_TiXian);

        // SDKManager shares the canvas with MainUi, and its two labels are filled here.
        var sdk = canvas.gameObject.AddComponent<SDKManager>();
        sdk.mCurrentPlayIndex = Label("PlayIndex", canvas, new Vector3(540, 1780));
        sdk.mCurrentIntegration = Label("Integration", canvas, new Vector3(900, 1780));
        Make("BrushInput", null, Vector3.zero, true, typeof(BrushInput));
    }

    static GameObject SettingPanel(Transform canvas)
    {
        var panel = Ui("Setting", canvas, Vector3.zero, false, typeof(Panel_Setting)).GetComponent<Panel_Setting>();
        // Makes a toggle button at height y that calls flip. Returns the On and Off markers in
        // that order, both active.
        List<GameObject> Switch(string name, float y, UnityAction flip)
        {
            Btn("Btn" + name, panel.transform, new Vector3(540, y), flip);
            return new List<GameObject> { Ui(name + "On", panel.transform, new Vector3(700, y), true), Ui(name + "Off", panel.transform, new Vector3(700, y), true) };
        }
        panel.Music = Switch("Music", 1300, panel.SwitchMusic);
        panel.Sound = Switch("Sound", 1150, panel.SwitchSound);
        panel.Shake = Switch("Shake", 1000, panel.SwitchShake);
        Btn("BtnClose", panel.transform, new Vector3(900, 1500), panel.Close);
        Btn("BtnPrivacy", panel.transform, new Vector3(300, 700), panel.Btn_privacy_policy);
        Btn("BtnAgreement", panel.transform, new Vector3(780, 700), panel.Bnt_user_agreement);
        return panel.gameObject;
    }

    /// <summary>Face 1 is the BlackFace; the face sits at the world origin, its lips at y -3 and its eyes at y 2.</summary>
    static GameObject Face(int id)
    {
        var root = new GameObject("Face_" + id);
        Face face = id == 1 ? root.AddComponent<BlackFace>() : root.AddComponent<Face>();
        var t = root.transform;
        // These local helpers close over t, so every piece, target and mask is a direct child of
        // the face root.
        GameObject Piece(string name, Vector3 position, bool active) => Make(name, t, position, active, typeof(SpriteRenderer));
        GameObject Target(string name, Vector3 position)
        {
            // Targets start hidden, carry a SphereCollider and a Circle, and are put on
            // MixTargetLayer.
            var target = Make(name, t, position, false, typeof(SpriteRenderer), typeof(SphereCollider), typeof(Circle));
            target.layer = MixTargetLayer;
            return target;
        }
        EraseProgress Mask(string name, Vector3 position, Vector2 size, Type script)
        {
            var erase = Make(name, t, position, false, typeof(SpriteRenderer), typeof(EraseProgress), script).GetComponent<EraseProgress>();
            // size is the area GameHost.Rub sweeps. For the lips, 3 by 1.2 world units around (0,
            // -3), a pass runs from x -1.5 to 1.5, and EraseProgress's 16 by 8 cells are each
            // 0.1875 by 0.15.
            erase.size = size;
            return erase;
        }

        face.handsObj = Make("hands", t, new Vector3(0, -1), false, typeof(SpriteRenderer), typeof(Animator));
        var lipMask = Mask("LipMask", new Vector3(0, -3), new Vector2(3, 1.2f), typeof(Lipstick));
        // Each makeup script gets the EraseProgress on its own object.
        lipMask.GetComponent<Lipstick>().eraseProgress = lipMask;
        var eyeMaskR = Mask("EyeMaskR", new Vector3(-2, 2), new Vector2(2, 1), typeof(EyeShadow));
        eyeMaskR.GetComponent<EyeShadow>().eraseProgress = eyeMaskR;
        var eyeMaskL = Mask("EyeMaskL", new Vector3(2, 2), new Vector2(2, 1), typeof(EyeShadow));
        eyeMaskL.GetComponent<EyeShadow>().eraseProgress = eyeMaskL;
        // The order is lip, right eye, left eye, where the right eye is the one at x -2.
        face.MaskObj = new List<GameObject> { lipMask.gameObject, eyeMaskR.gameObject, eyeMaskL.gameObject };

        face.foun_Circle = new List<GameObject> { Target("FounTarget", Vector3.zero) };
        face.lip_Circle = new List<GameObject> { Target("LipTarget1", new Vector3(-0.8f, -3)), Target("LipTarget2", new Vector3(0.8f, -3)) };
        face.eye_Circle = new List<GameObject> { Target("EyeTargetR", new Vector3(-2, 2.6f)), Target("EyeTargetL", new Vector3(2, 2.6f)) };
        face.foun_ObjOpen = new List<GameObject> { Piece("FounOpen", Vector3.zero, false) };
        // At the start the foundation and lip show their closed piece and the eyes their open one.
        // Each open and closed pair is two objects at the same spot.
        face.foun_ObjColse = new List<GameObject> { Piece("FounClose", Vector3.zero, true) };
        face.lip_ObjOpen = new List<GameObject> { Piece("LipOpen", new Vector3(0, -3), false) };
        face.lip_ObjClose = new List<GameObject> { Piece("LipClose", new Vector3(0, -3), true) };
        face.eye_ObjOpen = new List<GameObject> { Piece("EyeOpen", new Vector3(0, 2), true) };
        face.eye_ObjClose = new List<GameObject> { Piece("EyeClose", new Vector3(0, 2), false) };
        face.lip_Brush = new List<GameObject> { Piece("LipBrush", new Vector3(0, -3), true) };
        face.eye_Brush = new List<GameObject> { Piece("EyeBrushR", new Vector3(-2, 2), true), Piece("EyeBrushL", new Vector3(2, 2), true) };
        face.hair_Obj = new List<GameObject> { Piece("Hair", new Vector3(0, 5), true) };
        face.eyeShadowMaterail = new List<GameObject>();
        // Six hidden eye-shadow pieces alternate sides: even i at x -2, odd i at x 2. So pieces 0,
        // 2 and 4 sit at the right eye mask.
        for (int i = 0; i < 6; i++)
            face.eyeShadowMaterail.Add(Piece("EyeShadow" + i, new Vector3(i % 2 == 0 ? -2 : 2, 2), false));
        if (face is BlackFace blackFace)
            blackFace.Full_ZhenYan = Piece("FullEye", new Vector3(0, 2), false);
        foreach (PartType type in Enum.GetValues(typeof(PartType)))
            Piece(type.ToString(), Vector3.zero, true).AddComponent<Part>().type = type;
        return root;
    }

    static GameObject Brush(string name)
    {
        var root = new GameObject(name, typeof(RectTransform), typeof(SkeletonGraphic), typeof(Brush));
        // The brush is a UI object with a SkeletonGraphic, the component GameHost.Show checks
        // first for a Spine animation.
        root.GetComponent<Brush>().skeletonAnimation = root.GetComponent<SkeletonGraphic>();
        return root;
    }

    static GameObject Hairstyle(string name)
    {
        var root = new GameObject(name, typeof(SkeletonAnimation), typeof(Hair));
        // A hairstyle is a world object with no RectTransform, shown through its
        // SkeletonAnimation's state.
        root.GetComponent<Hair>().skeletonAnimation = root.GetComponent<SkeletonAnimation>();
        return root;
    }
}
