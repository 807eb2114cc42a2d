/*
 * A fruit button for the color-mixing stage. A press during Play, while Face is in MixColor and
 * the fruit is not in use, places the chosen-fruit image at the pointer, hands this fruit to Face
 * and marks it used. It also plays a short click animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FruitInput : MonoBehaviour, IPointerDownHandler
{
    private Animator PickAnimator;
    public GameObject Picked;
    public FruitType FruitType;
    private bool isPLay;

    public bool isUse { private get; set; }

    private void OnEnable()
    {
        LevelManager.Instance.onActionNewLevel += Instance_onActionNewLevel;
        Picked.SetActive(false);
        isUse = false;
        isPLay = false;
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
                // isUse is cleared again by OnEnable, or by Face.Clean when another fruit replaces
                // this one mid-mix.
                if (isUse)
                {
                    return;
                }
                AudioManager.Instance.PlaySound("btn");
                LevelManager.Instance.MainUi.ChosenFruit.gameObject.transform.position = eventData.position;
                LevelManager.Instance.Face.SetTargetFruitTrue(this);
                PickAnimator.SetBool("click", true);
                isUse = true;
                Picked.SetActive(true);
                // StopAnimator is called by name after 0.2 s to clear the click flag.
                Invoke("StopAnimator", 0.2f);
            }

        }

    }
    private void StopAnimator()
    {
        CancelInvoke("StopAnimator");
        PickAnimator.SetBool("click", false);
    }
}
