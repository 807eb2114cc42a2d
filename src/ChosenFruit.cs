/*
 * Drives a draggable fruit piece during the colour-mixing stage. While the piece sits over a
 * collider on the MixTarget layer, it plays a squeeze, and after a delay it hides that target and
 * either creates or recolours a colour blob there. OnDrag and Update run the same raycast, both
 * gated by isHiting and the shared LevelManager state, so a detected hit is resolved once by Hit
 * using the stored RaycastHit. When ColliderCnt reaches the per-round target, the picked fruit
 * type is appended to CurFruitMix. Once two fruits are recorded, the pair selects a lip or
 * eye-shadow material per face id and task, and the public fade and destroy methods let other code
 * remove the blobs.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Receives drag events from the UI event system through IDragHandler. The object needs a
/// RectTransform, read in OnDrag, and an Animator, fetched in Start.
/// </summary>
public class ChosenFruit : MonoBehaviour, IDragHandler
{
    public object ImageManager { get; private set; }
    private Renderer renderer;
    /// <summary>
    /// Animator on this same object, fetched in Start and used to play the squeeze state when a
    /// target is hit.
    /// </summary>
    private Animator Collider_animator;
    /// <summary>
    /// Fruit types recorded in order, one per completed round, added in Hit once ColliderCnt
    /// reaches ColliderNum. Indexes 0 and 1 drive every pair lookup.
    /// </summary>
    public List<FruitType> CurFruitMix { get; private set; } = new List<FruitType>();
    /// <summary>
    /// Colour blobs made by CreateColorObj, one per target hit in the round where Face.MixCnt is 0.
    /// Later rounds recolour these blobs by position rather than adding more.
    /// </summary>
    public List<GameObject> FruitColor { get; private set; } = new List<GameObject>();
    /// <summary>
    /// Animators of the blobs, added in step with FruitColor in CreateColorObj.
    /// </summary>
    public List<Animator> FruitAnimator { get; private set; } = new List<Animator>();

    RectTransform m_RT;
    /// <summary>
    /// Hits needed to finish a round, copied from Face.MixCircleMaxNum on each enable. ColliderCnt
    /// counts hits toward it.
    /// </summary>
    private int ColliderNum;
    private int ColliderCnt;
    /// <summary>
    /// Stops ColorFade and EyeColorFade after the blobs are destroyed. This class only ever sets it
    /// to true, and the setter is public.
    /// </summary>
    public bool isColorOver { private get; set; }
    /// <summary>
    /// True from a raycast hit until the delayed Hit call finishes. While it is set, OnDrag and
    /// Update return early, which keeps the stored hit from being overwritten before Hit reads it.
    /// </summary>
    private bool isHiting;
    /// <summary>
    /// Shared raycast result: written on detection and read 0.6 s later by Hit, CreateColorObj and
    /// ChangeColor.
    /// </summary>
    RaycastHit hit;
    private GameObject hair;
    /// <summary>
    /// Set by SetEyeColor. True means EyeColorFade fades FruitColor[0]; false means it fades
    /// FruitColor[1].
    /// </summary>
    private bool isEyeFirstColor;
    /// <summary>
    /// Runs each time the object is activated, so the hit counter restarts for every round. Hit
    /// deactivates the object when a round ends.
    /// </summary>
    void OnEnable()
    {
        RsetData();
    }

    void Start()
    {
        Collider_animator = gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// Explicit interface implementation, so it is reached only through IDragHandler, as the event
    /// system calls it.
    /// </summary>
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        if (isHiting)
        {
            return;
        }

        // Only the active mixing stage in Play state accepts input. Detection sets the state to
        // Swap, which also blocks this branch until Hit restores Play.
        if (LevelManager.Instance.Face.ChosenFruit.IsActive()
            && LevelManager.Instance.Face.makingStage == Face.MakingStage.MixColor
            && LevelManager.Instance.gameState == GameState.Play)
        {
            m_RT = gameObject.GetComponent<RectTransform>();
            Vector3 globalMousePos;
            // Converts the pointer's screen position to a world point on this RectTransform's
            // plane, using the drag's entry camera, so the piece follows the pointer.
            RectTransformUtility.ScreenPointToWorldPointInRectangle(m_RT,
                eventData.position, eventData.enterEventCamera, out globalMousePos);
            m_RT.position = globalMousePos;
            // The transform's world position is passed to the main camera as a screen point. Only
            // colliders on the MixTarget layer are tested; the shift turns the layer index into a
            // one-layer mask.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(this.transform.position), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("MixTarget")))
            {
                LevelManager.Instance.gameState = GameState.Swap;
                Collider_animator.Play("sqeeze");
                isHiting = true;
                // The sound is scheduled 0.1 s before the hit is resolved. Invoke looks methods up
                // by name, so renaming Hit or PlaySound means changing these strings.
                Invoke("Hit", 0.6f);
                Invoke("PlaySound", 0.5f);
            }
        }
    }
    /// <summary>
    /// Repeats the OnDrag check every frame, catching a target under the piece while it is not
    /// being dragged. The steps match OnDrag, except that Swap is set last.
    /// </summary>
    private void Update()
    {
        if (isHiting)
        {
            return;
        }
        if (LevelManager.Instance.Face.ChosenFruit.IsActive()
            && LevelManager.Instance.Face.makingStage == Face.MakingStage.MixColor
            && LevelManager.Instance.gameState == GameState.Play)
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(this.transform.position), out hit, Mathf.Infinity, 1 << LayerMask.NameToLayer("MixTarget")))
            {
                Collider_animator.Play("sqeeze");
                isHiting = true;
                Invoke("Hit", 0.6f);
                Invoke("PlaySound", 0.5f);
                LevelManager.Instance.gameState = GameState.Swap;
            }
        }
    }
    /// <summary>
    /// Called by Invoke 0.5 s after a hit is detected.
    /// </summary>
    private void PlaySound()
    {
        AudioManager.Instance.PlaySound("sekuai");
    }
    /// <summary>
    /// Resolves the hit detected 0.6 s earlier. It hides that target, then creates a blob in the
    /// first round or recolours the existing one otherwise, and counts the hit.
    /// </summary>
    private void Hit()
    {
        // A deactivated collider is no longer hit by raycasts, so the same target cannot be
        // counted twice.
        hit.collider.gameObject.SetActive(false);
        LevelManager.Instance.gameState = GameState.Play;
        if (LevelManager.Instance.Face.MixCnt == 0)
        {
            CreateColorObj();
        }
        else
        {
            ChangeColor();
        }
        // Cleared before the round check. On the final hit the object is deactivated right after,
        // so Update stops detecting until the object is enabled again.
        isHiting = false;
        ColliderCnt++;
        // Example: with MixCircleMaxNum 3, the third hit records the picked fruit, hides this
        // piece and ends the round through MixOver.
        if (ColliderCnt >= ColliderNum)
        {
            FruitType fruit = LevelManager.Instance.Face.PickedFruit.FruitType;
            CurFruitMix.Add(fruit);
            this.gameObject.SetActive(false);
            // A pair exists only from the second recorded fruit on. The lip or eye material is
            // applied before MixOver runs.
            if ((CurFruitMix.Count >= 2))
            {
                // The level's Task entry at Face.taskCnt selects the target: SetObjMaterail treats
                // 2 as lip and 3 as eye shadow.
                int TaskCnt = LevelManager.Instance.dataManager.GetCurLevelData().Task[LevelManager.Instance.Face.taskCnt];
                SetObjMaterail(TaskCnt);
            }
            // Called at the end of every round, after this piece has been hidden.
            LevelManager.Instance.Face.MixOver();
        }
    }
    /// <summary>
    /// Instantiates the blob prefab at the hit target's position. ChangeColor later matches blobs
    /// against that same position.
    /// </summary>
    private void CreateColorObj()
    {
        GameObject color = GameObject.Instantiate<GameObject>(Resources.Load<GameObject>("color/color1"));
        color.transform.position = hit.collider.transform.position;
        // This method runs only when MixCnt is 0, so SwitchMaterail returns the picked fruit's
        // single colour here.
        Material newMterial = Resources.Load<Material>(SwitchMaterail());
        color.GetComponent<Renderer>().material = newMterial;
        FruitAnimator.Add(color.GetComponent<Animator>());
        FruitColor.Add(color);
    }
    /// <summary>
    /// Returns a Resources path for the blob colour. In the first round it gives the picked fruit's
    /// colour; later it gives the first recorded fruit mixed with the picked one, trying both
    /// orders because the pair table is order-sensitive. Example: first fruit blueberry and picked
    /// strawberry miss as (blueberry, strawberry), then match as (strawberry, blueberry), giving
    /// color10. If neither order matches, it logs and returns null.
    /// </summary>
    private string SwitchMaterail()
    {
        string Matail = null;
        if (LevelManager.Instance.Face.MixCnt == 0)
        {
            Matail = SwitchFruit(LevelManager.Instance.Face.PickedFruit.FruitType);
        }
        else
        {
            Matail = SwitchFruit(CurFruitMix[0], LevelManager.Instance.Face.PickedFruit.FruitType);
            if (Matail == null)
            {
                Matail = SwitchFruit(LevelManager.Instance.Face.PickedFruit.FruitType, CurFruitMix[0]);
                if (Matail == null)
                {
                    Debug.Log("颜色错误");
                }
            }
        }
        return Matail;
    }
    /// <summary>
    /// Maps one fruit to its blob material path. Watermelon and strawberry share color4, and milk
    /// and shinning share color3. None, and any value not listed, give null.
    /// </summary>
    private string SwitchFruit(FruitType fruitType)
    {
        string Matail = null;
        switch (fruitType)
        {
            case FruitType.chocolate:
                Matail = "materials/color2";
                break;
            case FruitType.milk:
                Matail = "materials/color3";
                break;
            case FruitType.coffee:
                Matail = "materials/color1";
                break;
            case FruitType.strawberry:
                Matail = "materials/color4";
                break;
            case FruitType.blueberry:
                Matail = "materials/color5";
                break;
            case FruitType.avocado:
                Matail = "materials/color6";
                break;
            case FruitType.banana:
                Matail = "materials/color7";
                break;
            case FruitType.grape:
                Matail = "materials/color8";
                break;
            case FruitType.watermelon:
                Matail = "materials/color4";
                break;
            case FruitType.orange:
                Matail = "materials/color9";
                break;
            case FruitType.shinning:
                Matail = "materials/color3";
                break;
            case FruitType.none:
                Matail = null;
                break;
        }
        return Matail;
    }
    /// <summary>
    /// Order-sensitive pair table in which the first argument selects the group, with watermelon
    /// and strawberry acting as one. Returns on the first match and null otherwise, so callers
    /// retry with the arguments swapped.
    /// </summary>
    private string SwitchFruit(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.blueberry)
            {
                return Matail = "materials/color10";
            }
            else if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/color11";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/color12";
            }
            else if (fruitType1 == FruitType.grape)
            {
                return Matail = "materials/color16";
            }
            else if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/color19";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/color20";
            }
        }
        else if (fruitType0 == FruitType.blueberry)
        {
            if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/color14";
            }
            else if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/color13";
            }
        }
        else if (fruitType0 == FruitType.orange)
        {
            if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/color21";
            }
            else if (fruitType1 == FruitType.grape)
            {
                return Matail = "materials/color17";
            }
        }
        else if (fruitType0 == FruitType.avocado)
        {
            if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/color15";
            }
        }
        else if (fruitType0 == FruitType.grape)
        {
            if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/color18";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Applies the mixed colour to the blob at the hit target's position. Unity's Vector3 equality
    /// is approximate, and the blob was placed at exactly that position in CreateColorObj.
    /// </summary>
    private void ChangeColor()
    {
        Material newMterial = Resources.Load<Material>(SwitchMaterail());
        foreach (var item in FruitColor)
        {
            if (item.transform.position == hit.collider.transform.position)
            {
                item.GetComponent<Renderer>().material = newMterial;
            }
        }
    }
    /// <summary>
    /// Picks the final lip or eye-shadow material from the first two recorded fruits, trying both
    /// orders, with face id 0, 1 or 2 choosing the table. Any other face id or task value leaves
    /// the path null; that case is logged and returns without changing materials.
    /// </summary>
    private void SetObjMaterail(int TaskCnt)
    {
        string curMatail = null;
        int curFaceId = LevelManager.Instance.dataManager.GetCurLevelData().FaceId;
        switch (curFaceId)
        {
            case 0:
                switch (TaskCnt)
                {
                    case 2:
                        curMatail = Face0LipMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face0LipMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                    case 3:
                        curMatail = Face0EyeMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face0EyeMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                }
                break;
            case 1:
                switch (TaskCnt)
                {
                    case 2:
                        curMatail = Face1LipMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face1LipMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                    case 3:
                        curMatail = Face1EyeMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face1EyeMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                }
                break;
            case 2:
                switch (TaskCnt)
                {
                    case 2:
                        curMatail = Face2LipMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face2LipMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                    case 3:
                        curMatail = Face2EyeMaterial(CurFruitMix[0], CurFruitMix[1]);
                        if (curMatail == null)
                        {
                            curMatail = Face2EyeMaterial(CurFruitMix[1], CurFruitMix[0]);
                        }
                        break;
                }
                break;
        }
        if (curMatail == null)
        {
            Debug.Log("No such material");
            return;
        }
        Material newMterial = Resources.Load<Material>(curMatail);
        // Task 2 paints only the first lip object; task 3 paints every eye-shadow object with the
        // same material.
        switch (TaskCnt)
        {
            case 2:
                LevelManager.Instance.Face.lip_ObjOpen[0].GetComponent<Renderer>().material = newMterial;
                break;
            case 3:
                foreach (var obj in LevelManager.Instance.Face.eyeShadowMaterail)
                {
                    obj.GetComponent<Renderer>().material = newMterial;
                }
                break;
        }
    }
    /// <summary>
    /// Lip table for face 0, covering six unordered pairs drawn from watermelon/strawberry,
    /// blueberry, avocado and banana. Two fruits from the same group return null.
    /// </summary>
    private string Face0LipMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.blueberry)
            {
                return Matail = "materials/1_kouhong1";
            }
            else if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/1_kouhong2";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong3";
            }
        }
        else if (fruitType0 == FruitType.blueberry)
        {
            if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/1_kouhong4";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong5";
            }
        }
        else if (fruitType0 == FruitType.avocado)
        {
            if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong6";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Identical to Face0LipMaterial, paths included.
    /// </summary>
    private string Face1LipMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.blueberry)
            {
                return Matail = "materials/1_kouhong1";
            }
            else if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/1_kouhong2";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong3";
            }
        }
        else if (fruitType0 == FruitType.blueberry)
        {
            if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/1_kouhong4";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong5";
            }
        }
        else if (fruitType0 == FruitType.avocado)
        {
            if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/1_kouhong6";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Lip table for face 2: the same pairs as faces 0 and 1, mapped to the 3_ material set.
    /// </summary>
    private string Face2LipMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.blueberry)
            {
                return Matail = "materials/3_kouhong1";
            }
            else if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/3_kouhong2";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/3_kouhong3";
            }
        }
        else if (fruitType0 == FruitType.blueberry)
        {
            if (fruitType1 == FruitType.avocado)
            {
                return Matail = "materials/3_kouhong4";
            }
            else if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/3_kouhong5";
            }
        }
        else if (fruitType0 == FruitType.avocado)
        {
            if (fruitType1 == FruitType.banana)
            {
                return Matail = "materials/3_kouhong6";
            }
        }

        return Matail;
    }
    /// <summary>
    /// Eye-shadow table for face 0, pairing watermelon/strawberry, grape, orange and shinning.
    /// Example: (orange, grape) misses because orange pairs only with shinning, and the swapped
    /// call (grape, orange) returns yanying2.
    /// </summary>
    private string Face0EyeMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/1_yanying4";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying5";
            }
            else if (fruitType1 == FruitType.grape)
            {
                return Matail = "materials/1_yanying1";
            }
        }
        else if (fruitType0 == FruitType.grape)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/1_yanying2";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying3";
            }
        }
        else if (fruitType0 == FruitType.orange)
        {
            if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying6";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Identical to Face0EyeMaterial, paths included.
    /// </summary>
    private string Face1EyeMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/1_yanying4";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying5";
            }
            else if (fruitType1 == FruitType.grape)
            {
                return Matail = "materials/1_yanying1";
            }
        }
        else if (fruitType0 == FruitType.grape)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/1_yanying2";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying3";
            }
        }
        else if (fruitType0 == FruitType.orange)
        {
            if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/1_yanying6";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Eye-shadow table for face 2: the same pairs as faces 0 and 1, with 3_ paths.
    /// </summary>
    private string Face2EyeMaterial(FruitType fruitType0, FruitType fruitType1)
    {
        string Matail = null;
        if (fruitType0 == FruitType.watermelon || fruitType0 == FruitType.strawberry)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/3_yanying4";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/3_yanying5";
            }
            else if (fruitType1 == FruitType.grape)
            {
                return Matail = "materials/3_yanying1";
            }
        }
        else if (fruitType0 == FruitType.grape)
        {
            if (fruitType1 == FruitType.orange)
            {
                return Matail = "materials/3_yanying2";
            }
            else if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/3_yanying3";
            }
        }
        else if (fruitType0 == FruitType.orange)
        {
            if (fruitType1 == FruitType.shinning)
            {
                return Matail = "materials/3_yanying6";
            }
        }
        return Matail;
    }
    /// <summary>
    /// Restores per-round hit state. It reads Face.MixCircleMaxNum at enable time, so that value
    /// must be set before this object is activated.
    /// </summary>
    private void RsetData()
    {
        isHiting = false;
        ColliderNum = LevelManager.Instance.Face.MixCircleMaxNum;
        ColliderCnt = 0;
    }
    /// <summary>
    /// Rolls the blobs back. With no fruit recorded yet they are destroyed; otherwise they are
    /// repainted with the first fruit's single colour, dropping any mix applied since. The hit
    /// counter restarts either way.
    /// </summary>
    public void DesColorObj()
    {
        if (CurFruitMix.Count == 0)
        {
            foreach (var obj in FruitColor)
            {
                Destroy(obj.gameObject);
            }
            FruitColor.Clear();
        }
        else
        {
            // Gives the same material the blobs got in the first round, derived from the first
            // recorded fruit.
            Material newMterial = Resources.Load<Material>(SwitchFruit(CurFruitMix[0]));
            foreach (var pre in FruitColor)
            {
                pre.GetComponent<Renderer>().material = newMterial;
            }
        }
        ColliderCnt = 0;
    }
    /// <summary>
    /// Fades every blob by setting its SpriteRenderer alpha to 1 - rate; for example, rate 0.25
    /// gives alpha 0.75. At rate 1 or above the blobs are destroyed. Does nothing when there are no
    /// blobs or the fade has already finished.
    /// </summary>
    public void ColorFade(float rate)
    {
        if (FruitColor.Count <= 0)
        {
            return;
        }
        if (isColorOver)
        {
            return;
        }
        float Alpha = 1.0f - rate;
        foreach (var item in FruitColor)
        {
            Color color = item.GetComponent<SpriteRenderer>().color;
            color.a = Alpha;
            item.GetComponent<SpriteRenderer>().color = color;
        }
        if (Alpha <= 0.0f)
        {
            isColorOver = true;
            DesFruit();
        }
    }
    /// <summary>
    /// Picks whichever of the first two blobs lies nearer obj, and a tie selects the second.
    /// FruitColor must hold at least two blobs.
    /// </summary>
    public void SetEyeColor(GameObject obj)
    {
        float f = (this.FruitColor[0].transform.position - obj.transform.position).magnitude;
        float f2 = (this.FruitColor[1].transform.position - obj.transform.position).magnitude;
        if (f < f2)
        {
            isEyeFirstColor = true;
        }
        else
        {
            isEyeFirstColor = false;
        }
    }
    /// <summary>
    /// Fades only the blob chosen by SetEyeColor. The blobs are destroyed only when alpha reaches 0
    /// and Face.isEyeLOver is also true; reaching alpha 0 alone keeps them.
    /// </summary>
    public void EyeColorFade(float rate)
    {

        if (isColorOver)
        {
            return;
        }
        float Alpha = 1.0f - rate;
        if (isEyeFirstColor)
        {
            Color color = FruitColor[0].GetComponent<SpriteRenderer>().color;
            color.a = Alpha;
            FruitColor[0].GetComponent<SpriteRenderer>().color = color;
        }
        else
        {
            Color color = FruitColor[1].GetComponent<SpriteRenderer>().color;
            color.a = Alpha;
            FruitColor[1].GetComponent<SpriteRenderer>().color = color;
        }
        if (Alpha <= 0.0f && LevelManager.Instance.Face.isEyeLOver)
        {
            // As in ColorFade, isColorOver stops further fades once the blobs are gone.
            isColorOver = true;
            DesFruit();
        }
    }

    /// <summary>
    /// Public entry point for destroying the blobs from outside this class.
    /// </summary>
    public void onDestroyFruit() {
        DesFruit();
    }
    /// <summary>
    /// Destroys every blob and empties FruitColor. Destroy takes effect at the end of the frame,
    /// while the list is emptied at once.
    /// </summary>
    private void DesFruit()
    {
        for (int i = 0; i < FruitColor.Count; i++)
        {
            Destroy(FruitColor[i]);
        }
        FruitColor.Clear();
    }
}
