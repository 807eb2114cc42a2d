// Stand-in for UnityEngine.Object (the Unity engine is not rebuilt here): names, the "destroyed equals null"
// comparison, Instantiate as a copy of a hierarchy and Destroy with its OnDisable/OnDestroy callbacks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string m_Name;

        /// <summary>A component's name is its game object's.</summary>
        public string name
        {
            get => this is Component c ? c.gameObject.name : m_Name;
            set
            {
                if (this is Component c)
                    c.gameObject.name = value;
                else
                    m_Name = value;
            }
        }
        internal bool m_Destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.m_Destroyed;
            bool yNull = ReferenceEquals(y, null) || y.m_Destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object o) => o != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        /// <summary>
        /// Copies the original's hierarchy: serialized fields (public or [SerializeField]) are copied, references
        /// into the copied hierarchy point at the copies, and the copy's Awake and OnEnable run at once.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            // Only game objects and components can be copied: for any other Object, such as a
            // Material, source is null and CloneTree throws, whereas Unity copies it.
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            }
            copy.transform.SetParent(parent, false);
            Engine.Activate(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? typeof(RectTransform) : typeof(Transform));
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.layer = source.layer;
            go.tag = source.tag;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var component in source.m_Components)
            {
                if (component is Transform)
                    continue;
                var c = (Component)Activator.CreateInstance(component.GetType(), true);
                go.Attach(c);
                map[component] = c;
            }
            foreach (var child in source.transform.m_Children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic && !f.IsNotSerialized && !f.IsInitOnly) || f.IsDefined(typeof(SerializeField));
                    if (serialized)
                        f.SetValue(to, Map(f.GetValue(from), map));
                }
            }
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(Map(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list)
                    copy.Add(Map(item, map));
                return copy;
            }
            // Any other reference, such as a Dictionary or a plain class instance, is shared with
            // the original, whereas Unity leaves fields of types it doesn't serialize at their
            // defaults.
            return value;
        }

        /// <summary>
        /// Destruction happens at once inside this call, whereas Unity delays it until the end of
        /// the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                go.DestroyTree();
            else if (obj is Component c && !c.m_Destroyed)
            {
                c.m_Destroyed = true;
                // A script destroyed on its own gets OnDisable but never OnDestroy here, unlike
                // Unity, which calls OnDestroy on it.
                Engine.Deactivate(c);
                c.gameObject.m_Components.Remove(c);
            }
            else if (obj != null)
                obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }
    }
}
