/*
 * Turns dragging into foundation application. While the pointer is held and moving during Play,
 * Update accumulates rubbing time, runs the hand animation and fades the chosen color. Once the
 * rubbing time reaches AllTime seconds, it finishes the foundation step on Face and MainUi.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Foundation : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    private float CurLength;
    private float MaxLength = 1000000;
    private float CurTime;
    private float AllTime = 5f;
    private Vector3 Pos;
    private Vector3 CurPos;
    private bool isDestory;
    private bool isPlay;
    private bool isCounting;
    private void OnEnable()
    {
        CurLength = 0;
        isDestory = false;
        isPlay = false;
        CurTime = 0;
        isCounting = false;
        // Starts the baseline at the last pointer position, so the first frame measures no
        // movement.
        Pos = CurPos;
    }


    void IDragHandler.OnDrag(PointerEventData eventData)
    {
        if (LevelManager.Instance.gameState != GameState.Play)
        {
            return;
        }
        if (!isPlay)
        {
            AudioManager.Instance.PlaySound("fendi");
            // SoundOver runs by name after 0.6 s, so the sound starts at most once per 0.6 s of
            // dragging.
            Invoke("SoundOver", 0.6f);
            isPlay = true;
        }

        CurPos = eventData.position;
    }

    private void SoundOver()
    {
        isPlay = false;
    }

    private void FoundationOver()
    {
        LevelManager.Instance.Face.MakingOver();
        LevelManager.Instance.Face.FoundationOver();
        LevelManager.Instance.MainUi.FoundationOver();
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!isDestory)
        {
            isDestory = true;
        }
        isCounting = true;

    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isCounting = false;
    }

    private void Update()
    {
        
        if(CurTime >= AllTime)
        {
            FoundationOver();
        }

        // CurPos changes only in OnDrag, so a pointer that is held but still gives a delta below
        // 0.1 and pauses the timer and the hands.
        Vector3 deltaPos = CurPos - Pos;
        Pos = CurPos;
        if(deltaPos.magnitude >= 0.1f && isCounting == true)
        {
            LevelManager.Instance.Face.hand.speed = 1;
            CurTime += Time.deltaTime;
            // The fade argument is CurTime / 5 * 2. It reaches 1 after 2.5 s of rubbing and 2 at
            // completion.
            LevelManager.Instance.MainUi.ChosenFruit.GetComponent<ChosenFruit>().ColorFade(CurTime / AllTime * 2f) ;
        }
        else
        {
            LevelManager.Instance.Face.hand.speed = 0;
        }
        
    }
}
