using UnityEngine;
using Spine.Unity;

public class Hair : MonoBehaviour
{
    public SkeletonAnimation skeletonAnimation;

    private void OnEnable()
    {
        // Loops the Spine "idle" animation on track 0 whenever enabled.
        skeletonAnimation.state.SetAnimation(0, "idle", true);
    }
}
