// Stand-in for UnityEngine.Transform and RectTransform: a parent/child tree with positions; a child's
// position is its parent's plus its local position (no rotation or scale is applied to children).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the parent tree and Engine's root list in step; Rotate only adds to the stored angles,
    /// never wrapped, whereas Unity's localEulerAngles read back within 0 to 360.
    /// </summary>
    public class Transform : Component
    {
        [SerializeField] Vector3 m_LocalPosition;
        [SerializeField] Vector3 m_LocalEulerAngles;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        public Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
        public Vector3 localEulerAngles { get => m_LocalEulerAngles; set => m_LocalEulerAngles = value; }

        public Vector3 position
        {
            get => m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition;
            set => m_LocalPosition = m_Parent == null ? value : value - m_Parent.position;
        }

        public Transform parent => m_Parent;
        public Transform root => m_Parent == null ? this : m_Parent.root;
        public Transform GetChild(int index) => m_Children[index];

        public void Rotate(Vector3 eulers) => m_LocalEulerAngles += eulers;

        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            if (m_Parent != null)
                m_Parent.m_Children.Remove(this);
            else
                Engine.s_Roots.Remove(gameObject);
            m_Parent = parent;
            if (parent != null)
                parent.m_Children.Add(this);
            else if (!gameObject.m_IsAsset && !gameObject.m_Destroyed)
                Engine.s_Roots.Add(gameObject);
            if (worldPositionStays)
                position = world;
        }
    }

    public class RectTransform : Transform
    {
    }
}
