/*
 * Drives a Spine-animated brush. On enable it plays "start" and waits a delay chosen from the
 * face's task count, then marks itself ready and sets the game state to Play. After that, while
 * isWait is false, each frame turns the brush's position change into a move_left or move_right
 * animation. Once isFreeze is set, it returns to the idle loop. BGInput and BrushInput set these
 * flags from pointer and mouse input.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using UnityEngine.EventSystems;
using static Spine.AnimationState;
using System;
public class Brush : MonoBehaviour, IDragHandler
{
    public bool isReady { get; private set; }

    public bool isWait { private get; set; }


    public bool isFreeze { private get; set; }

    public SkeletonGraphic skeletonAnimation;
    private Spine.AnimationState spineAnimationState;
    private bool isLeftPlay;
    private bool isRightPlay;
    private DateTime WaitTime;

    private Vector3 my_pos;

    private float FreezeTime;



    private void OnEnable()
    {
        // Only task counts 1 and 2 set a delay; for any other count FreezeTime keeps its value
        // from the previous enable, which is 0 on the first.
        if (LevelManager.Instance.Face.taskCnt == 1)
        {
            FreezeTime = 2.4f;
        }
        if (LevelManager.Instance.Face.taskCnt == 2)
        {
            FreezeTime = 1.33f;
        }
        my_pos = this.gameObject.transform.position;
        isReady = false;
        isWait = true;
        isLeftPlay = false;
        isRightPlay = false;
        isFreeze = false;
        WaitTime = DateTime.Now;
        spineAnimationState = skeletonAnimation.AnimationState;
        spineAnimationState.SetAnimation(0, "start", false);
        Invoke("GetReady", FreezeTime);

    }
    private void GetReady()
    {
        isReady = true;
        LevelManager.Instance.gameState = GameState.Play;
    }
    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;

    }

    private void PlayAnimator()
    {
        Vector3 temp;
        // The direction comes from the change in position since the last frame. The flags stop the
        // same move animation from restarting on every frame while the brush keeps moving that
        // way. The idle loop clears them.
        temp = this.gameObject.transform.position - my_pos;
        // my_pos only updates while tracking, so after a wait the first delta spans the whole
        // jump: last tracked at x=100 and pressed at x=300 gives temp.x=200 and plays move_right.
        my_pos = this.gameObject.transform.position;
        // A purely vertical move has an x change of 0, so it matches no branch and the current
        // animation keeps running.
        if (temp == Vector3.zero && isFreeze)
        {
            isFreeze = false;
            isLeftPlay = false;
            isRightPlay = false;
            spineAnimationState.SetAnimation(0, "idle", true);

        }
        else if (temp.x > 0)
        {
            Debug.Log("temp" + temp);
            if (!isRightPlay)
            {
                spineAnimationState.SetAnimation(0, "move_right", false);
                isRightPlay = true;
                isLeftPlay = false;
            }
        }
        else if (temp.x < 0)
        {
            if (!isLeftPlay)
            {
                spineAnimationState.SetAnimation(0, "move_left", false);
                isLeftPlay = true;
                isRightPlay = false;
            }
        }
    }
    private void Update()
    {

        if (isReady && !isWait)
        {
            PlayAnimator();
        }
        if (isReady && isFreeze)
        {
            spineAnimationState.SetAnimation(0, "idle", true);
            isFreeze = false;
            isLeftPlay = false;
            isRightPlay = false;
        }

    }
}
