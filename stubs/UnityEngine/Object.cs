// Stand-in for the Unity engine (not the engine itself): named objects in a parent/child tree,
// with only the members that the game's scripts, the example and the tests call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal bool kept;

        /// <summary>
        /// This stub destroys at once, where Unity waits until the end of the current frame.
        /// Anything but a GameObject fails the cast here, where Unity removes just that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroy();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            target.kept = true;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aLive = !(a is null) && !a.destroyed, bLive = !(b is null) && !b.destroyed;
            return aLive || bLive ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            this.transform = AddComponent<Transform>();
            live.Add(this);
        }

        // Runs the component's Awake at once, as the engine does.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found) return found;
            }
            return default;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return live.Find(o => o.tag == tag);
        }

        internal void destroy()
        {
            destroyed = true;
            live.Remove(this);
            foreach (Transform child in transform.children) child.gameObject.destroy();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 position;

        public void SetParent(Transform newParent)
        {
            parent = newParent;
            newParent.children.Add(this);
        }

        // Direct children only; null when none has the name.
        public Transform Find(string name)
        {
            // Unity's Find also accepts a path such as A/B. This stub matches a single name only.
            return children.Find(c => c.gameObject.name == name);
        }

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
