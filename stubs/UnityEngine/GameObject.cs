// Stand-in for UnityEngine.GameObject: components, active state with its Awake/OnEnable/OnDisable callbacks,
// lookups by type and by name, and SendMessage as the Android host uses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;

        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_IsAsset = Engine.s_BuildingAsset;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            m_Transform = rect ? new RectTransform() : new Transform();
            Attach(m_Transform);
            if (!m_IsAsset)
                Engine.s_Roots.Add(this);
            foreach (var type in components)
            {
                if (!typeof(Transform).IsAssignableFrom(type))
                    AddComponent(type);
            }
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => !m_Destroyed && m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            m_Components.Add(c);
            if (!m_IsAsset && c is MonoBehaviour b)
                Engine.s_Behaviours.Add(b);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            Engine.Activate(this);
            return c;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            if (value)
                Engine.Activate(this);
            else
                Engine.Deactivate(this);
        }

        public T GetComponent<T>() => m_Components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => m_Components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            foreach (var go in Tree())
            {
                if (includeInactive || go.activeInHierarchy)
                    found.AddRange(go.m_Components.OfType<T>());
            }
            return found.ToArray();
        }

        /// <summary>This object and every object below it, parents first.</summary>
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in m_Transform.m_Children.ToArray())
            {
                foreach (var go in child.gameObject.Tree())
                    yield return go;
            }
        }

        internal void DestroyTree()
        {
            if (m_Destroyed)
                return;
            var tree = Tree().ToList();
            m_ActiveSelf = false;
            Engine.Deactivate(this);
            foreach (var go in tree)
            {
                foreach (var b in go.m_Components.OfType<MonoBehaviour>())
                {
                    if (b.m_Awoken)
                        Engine.Call(b, "OnDestroy");
                }
            }
            m_Transform.SetParent(null, true);
            Engine.s_Roots.Remove(this);
            foreach (var go in tree)
            {
                go.m_Destroyed = true;
                foreach (var c in go.m_Components)
                    c.m_Destroyed = true;
            }
        }

        /// <summary>The first active object of that name in the loaded scenes.</summary>
        public static GameObject Find(string name) => Engine.LiveObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        /// <summary>Calls the named method on every MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in m_Components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = Engine.FindMethod(b.GetType(), methodName);
                // If no script on the object has the method, nothing happens and nothing is
                // logged, whereas Unity's SendMessage by default logs an error for a message with
                // no receiver.
                if (m != null)
                    Engine.Call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }
}
