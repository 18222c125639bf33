// A plain stand-in for the Unity engine, not the engine: the objects, components and transforms
// that the game's scripts call, written from those calls. The host's part is in Host.cs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        // Those on active objects that are not destroyed, in the order they were made.
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.Live).SelectMany(g => g.components).OfType<T>().ToArray();

        // A GameObject is gone at once, or after t seconds of game time.
        public static void Destroy(Object obj, float t = 0)
        {
            var target = (GameObject)obj;
            if (t > 0) Host.timed.Add((target, Host.clock + t));
            else target.Remove();
        }

        public static void DontDestroyOnLoad(Object target) =>
            (target as GameObject ?? ((Component)target).gameObject).kept = true;

        // Copies the original's GameObject with its components and their field values, active and
        // placed there, and returns the copy of what was passed.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, layer = source.layer };
            copy.components.Clear();
            foreach (var component in source.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            copy.transform.parent = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];

        internal bool Live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.Live);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.Live && g.tag == tag).ToArray();

        // Gone with its children and components.
        internal void Remove()
        {
            foreach (var child in all.Where(g => g.transform.parent == transform).ToList()) child.Remove();
            destroyed = true;
            foreach (var component in components) component.destroyed = true;
            all.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // A child (parent set) is placed by localPosition; position and rotation are set on roots.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = value;
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value.x, value.y, value.z); }

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Translate(Vector3 translation) => position += rotation * translation;
    }
}
