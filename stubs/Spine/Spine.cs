// Stand-in for the Spine runtime (a renderer, not rebuilt here): each animation state keeps the animation
// set on each track; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
        public string AnimationName { get; internal set; }
        public bool Loop { get; internal set; }
        public override string ToString() => AnimationName;
    }

    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            // Any name is taken here. Spine throws when the skeleton data has no animation by that
            // name.
            var entry = new TrackEntry { AnimationName = animationName, Loop = loop };
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => m_Tracks.TryGetValue(trackIndex, out var entry) ? entry : null;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        AnimationState m_State;
        public AnimationState state => m_State ??= new AnimationState();
    }

    public class SkeletonGraphic : MonoBehaviour
    {
        AnimationState m_State;
        public AnimationState AnimationState => m_State ??= new AnimationState();
    }
}
