// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the lifecycle flags the frame loop keeps,
// Invoke/CancelInvoke by method name and StartCoroutine.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This only checks whether the object is active and ignores the script's own enabled flag,
        /// unlike Unity, which requires both.
        /// </summary>
        public bool isActiveAndEnabled => m_GameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_Awoken;
        internal bool m_Enabled;
        internal bool m_Started;

        public void Invoke(string methodName, float time) => Engine.s_Invokes.Add(new Engine.Invocation(this, methodName, Time.time + time));

        public void CancelInvoke(string methodName) => Engine.s_Invokes.RemoveAll(i => i.Target == this && i.Method == methodName);

        public void CancelInvoke() => Engine.s_Invokes.RemoveAll(i => i.Target == this);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            if (coroutine.Step())
                Engine.s_Coroutines.Add(coroutine);
            return coroutine;
        }
    }

    /// <summary>A running coroutine: it resumes when what it yielded is over, and stops with its object.</summary>
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour m_Owner;
        readonly IEnumerator m_Routine;
        float m_ResumeAt;
        internal int m_LastFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }

        /// <summary>
        /// A yielded nested Coroutine is not waited on here and resumes on the next frame, whereas
        /// Unity waits for that coroutine to finish.
        /// </summary>
        internal bool Ready => m_Routine.Current is AsyncOperation op ? op.isDone : Time.time >= m_ResumeAt;

        /// <summary>Runs to the next yield; false once the routine has ended or thrown.</summary>
        internal bool Step()
        {
            m_LastFrame = Time.frameCount;
            try
            {
                if (!m_Routine.MoveNext())
                    return false;
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                return false;
            }
            if (m_Routine.Current is WaitForSeconds wait)
                m_ResumeAt = Time.time + wait.m_Seconds;
            return true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) => m_Seconds = seconds;
    }
}
