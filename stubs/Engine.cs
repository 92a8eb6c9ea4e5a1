// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour) and its player loop. Unity is the host and does not run here; this plain
// stand-in only lets the project's scripts run under a small host program.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        /// <summary>
        /// Clones the whole GameObject hierarchy with its components and their field values;
        /// references inside the copied hierarchy point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Unlike Unity, whose Instantiate without a parent puts the copy at the scene root,
            // this stub parents the copy under the original's parent.
            CloneTree(go, go.transform.parent, map);
            foreach (Object copy in map.Values)
            {
                if (!(copy is Component))
                    continue;
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = f.GetValue(copy) as Object;
                        if (value != null && map.ContainsKey(value))
                            f.SetValue(copy, map[value]);
                    }
                }
            }
            return (T)map[original];
        }

        static void CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name);
            dst.activeSelf = src.activeSelf;
            map[src] = dst;
            map[src.transform] = dst.transform;
            dst.transform.parent = parent;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localScale = src.transform.localScale;
            dst.transform.rotation = src.transform.rotation;
            foreach (Component c in src.components)
            {
                if (c is Transform)
                    continue;
                Component copy = (Component)c.MemberwiseClone();
                copy.gameObject = dst;
                if (copy is MonoBehaviour mb)
                {
                    mb.awoken = false;
                    mb.started = false;
                }
                dst.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children)
            {
                CloneTree(child.gameObject, dst.transform, map);
            }
        }

        /// <summary>
        /// Takes a component off its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which destroys after the current frame's updates and takes a
            // GameObject's children with it, this stub acts at once and only flags a GameObject,
            // leaving its children running.
            obj.destroyed = true;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            all.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get; internal set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Unlike Unity, no OnEnable or OnDisable runs here.
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which calls Awake at once on an active object, this stub waits for the
            // next RunFrame.
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                    return t;
            }
            return default(T);
        }

        /// <summary>
        /// The first active GameObject of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.Find(o => o.name == name && o.activeInHierarchy && !o.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public enum Space
    {
        World = 0,
        Self = 1,
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform m_parent;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Unlike Unity's world rotation, this field never combines with the parent's.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null)
                    m_parent.children.Remove(this);
                m_parent = value;
                if (m_parent != null)
                    m_parent.children.Add(this);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            // Only a direct child's exact name matches here; Unity also takes paths with slashes.
            return children.Find(o => o.name == name);
        }

        /// <summary>
        /// The parent's position plus localPosition.
        /// </summary>
        public Vector3 position
        {
            // Unlike Unity, the parent's rotation and scale do not enter the position here.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        /// <summary>
        /// Self turns about the object's own axes, World about the scene's.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion turn = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Call(string method)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    m.Invoke(this, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The frames that the host runs: Awake once, then Start once, for each behaviour on an active
    /// object that has not had them, then Update on every active one.
    /// </summary>
    public static class PlayerLoop
    {
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all)
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour mb)
                        list.Add(mb);
                }
            }
            foreach (MonoBehaviour mb in Live(list))
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    mb.Call("Awake");
                }
            }
            foreach (MonoBehaviour mb in Live(list))
            {
                if (mb.enabled && !mb.started)
                {
                    mb.started = true;
                    mb.Call("Start");
                }
            }
            foreach (MonoBehaviour mb in Live(list))
            {
                if (mb.enabled && mb.started)
                    mb.Call("Update");
            }
        }

        static IEnumerable<MonoBehaviour> Live(List<MonoBehaviour> list)
        {
            foreach (MonoBehaviour mb in list)
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                    yield return mb;
            }
        }

        /// <summary>
        /// Unloads the scene: every GameObject made so far is forgotten.
        /// </summary>
        public static void Clear()
        {
            GameObject.all.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// max is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}

namespace UnityEngine.UI
{
    // EnumType.cs names this namespace; nothing in it is used.
    internal class Placeholder
    {
    }
}
