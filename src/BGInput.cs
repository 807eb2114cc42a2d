/*
 * Routes pointer input on the background to whichever tool is in use. While ChosenFruit reports
 * active and the game state is Play, presses and drags move the fruit to the pointer. Otherwise
 * they move the brush, but only when it exists, its Brush component reports isReady and the state
 * is Play. Pressing or dragging clears the brush's isWait, so Brush.Update starts turning its
 * motion into animations. Ending a drag sets isWait and isFreeze, so Brush stops tracking and
 * returns to its idle loop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BGInput : MonoBehaviour, IDragHandler, IPointerDownHandler, IEndDragHandler
{
    private RectTransform m_RT;
    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        if (LevelManager.Instance.MainUi.ChosenFruit.IsActive() && LevelManager.Instance.gameState == GameState.Play)
        {
            LevelManager.Instance.MainUi.ChosenFruit.transform.position = eventData.position;
        }
        else
        {

            if (LevelManager.Instance.MainUi.Brush != null
                        && LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isReady
                        && LevelManager.Instance.gameState == GameState.Play)
            {
                LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isWait = false;
                LevelManager.Instance.MainUi.Brush.transform.position = eventData.position;
            }
        }

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Turning the fruit on before the check below means a press during mixing takes the fruit
        // branch on that same press instead of moving the brush.
        if (LevelManager.Instance.Face.isMixing)
        {
            LevelManager.Instance.MainUi.ChosenFruit.gameObject.SetActive(true);
        }
        if (LevelManager.Instance.MainUi.ChosenFruit.IsActive() && LevelManager.Instance.gameState == GameState.Play)
        {
            LevelManager.Instance.MainUi.ChosenFruit.transform.position = eventData.position;

        }
        else
        {
            if (LevelManager.Instance.MainUi.Brush != null
                        && LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isReady
                        && LevelManager.Instance.gameState == GameState.Play)
            {

                LevelManager.Instance.MainUi.Brush.transform.position = eventData.position;
                LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isWait = false;
            }
        }



    }


    public void OnEndDrag(PointerEventData eventData)
    {

        // Only the brush is handled on release; a dragged fruit stays wherever the last drag event
        // put it.
        if (LevelManager.Instance.MainUi.Brush != null
            && LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isReady
            && LevelManager.Instance.gameState == GameState.Play)
        {
            LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isWait = true;
            LevelManager.Instance.MainUi.Brush.GetComponent<Brush>().isFreeze = true;
        }

    }


}
