/*
 * Hair-style buttons for the dress step. A press during Play, while Face is in MixColor and this
 * button is not selected, loads the prefab for its HairType from Resources and spawns it under the
 * game object. The first choice also hides the face's hair objects and finishes the dress task on
 * MainUi and Face. Later choices only replace the hair.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class HairInput : MonoBehaviour, IPointerDownHandler
{
    private Animator PickAnimator;
    public GameObject Picked;
    public HairType HairType;

    public bool isUse { private get; set; }

    public GameObject hairObj { get; private set; }
    private void OnEnable()
    {
        LevelManager.Instance.onActionNewLevel += Instance_onActionNewLevel;
        Picked.SetActive(false);
        isUse = false;
    }

    private void OnDisable()
    {
        LevelManager.Instance.onActionNewLevel -= Instance_onActionNewLevel;
    }

    private void Instance_onActionNewLevel()
    {

    }

    private void Start()
    {
        PickAnimator = gameObject.GetComponent<Animator>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (LevelManager.Instance.gameState == GameState.Play)
        {
            if (LevelManager.Instance.Face.makingStage == Face.MakingStage.MixColor)
            {
                // A button that is already selected ignores presses, so the same hair is not
                // spawned twice.
                if (isUse)
                {
                    return;
                }

                CreateObj();
                isUse = true;
                Picked.SetActive(true);
                PickAnimator.SetBool("click", true);
                // StopAnimator is called by name after 0.2 s to drop the click flag.
                Invoke("StopAnimator", 0.2f);
            }

        }

    }

    private void CreateObj()
    {
        string ResourcesPath = null;
        // MainUi tracks whether a hair is spawned (isHairReady), which button chose it (hairInput)
        // and the spawned object (hair).
        if (LevelManager.Instance.MainUi.isHairReady == false)
        {
            LevelManager.Instance.MainUi.CurMixCnt = 3;
            LevelManager.Instance.Face.SetHairFalse();
            ResourcesPath = SwitchHairType();
            LevelManager.Instance.MainUi.hairInput = this;
            LevelManager.Instance.MainUi.hair = Instantiate(Resources.Load<GameObject>(ResourcesPath), LevelManager.Instance.Get_MyGame().gameObject.transform);
            LevelManager.Instance.MainUi.isHairReady = true;
            LevelManager.Instance.MainUi.DressOver();
            LevelManager.Instance.Face.DressOver();
        }
        else
        {
            // Frees the previous button so it can be chosen again, and destroys its hair before
            // the new one is spawned.
            LevelManager.Instance.MainUi.hairInput.gameObject.GetComponent<HairInput>().isUse = false;
            LevelManager.Instance.MainUi.hairInput.gameObject.GetComponent<HairInput>().Picked.SetActive(false);
            Destroy(LevelManager.Instance.MainUi.hair.gameObject);
            ResourcesPath = SwitchHairType();
            LevelManager.Instance.MainUi.hairInput = this;
            LevelManager.Instance.MainUi.hair = Instantiate(Resources.Load<GameObject>(ResourcesPath), LevelManager.Instance.Get_MyGame().gameObject.transform);


        }
    }

    /// <summary>
    /// Maps HairType to a Resources path under animation/. Any other value leaves the path null.
    /// </summary>
    private string SwitchHairType()
    {
        string ResourcesPath = null;
        switch (HairType)
        {
            case HairType.faxing1_1:
                ResourcesPath = "animation/faxing1_1/faxing1_1";
                break;
            case HairType.faxing1_2:
                ResourcesPath = "animation/faxing1_2/faxing1_2";
                break;
            case HairType.faxing2_1:
                ResourcesPath = "animation/faxing2_1/faxing2_1";
                break;
            case HairType.faxing3_1:
                ResourcesPath = "animation/faxing3_1/faxing3_1";
                break;
        }

        return ResourcesPath;
    }
    private void StopAnimator()
    {
        CancelInvoke("StopAnimator");
        PickAnimator.SetBool("click", false);
    }
}
