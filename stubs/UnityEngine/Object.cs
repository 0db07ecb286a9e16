// Stand-in for the Unity engine, not the engine: the objects, components and transforms that the games' scripts use.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        static readonly List<Object> doomed = new List<Object>();

        public static implicit operator bool(Object o) => o != null && !o.destroyed && !(o is Component c && c.gameObject.destroyed);

        // an active copy of original and of the objects under it; fields that point inside the original point at the copies
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            foreach (var g in GameObject.all.Where(g => g.transform.IsChildOf(original.transform)).ToList())
            {
                var copy = (GameObject)g.MemberwiseClone();
                copy.components = g.components.Select(c => (Component)(copies[c] = (Object)c.MemberwiseClone())).ToList();
                copies[g] = copy;
                GameObject.all.Add(copy);
            }
            foreach (var o in copies.Values)
                for (var type = o.GetType(); type != null; type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(o, CopyOf(f.GetValue(o), copies));
            var root = (GameObject)copies[original];
            root.name += "(Clone)";
            // Unlike Unity, where a clone keeps the original's active state, this stub always
            // activates the copy.
            root.SetActive(true);
            root.transform.parent = null;
            root.transform.position = position;
            root.transform.rotation = rotation;
            return root;
        }

        static object CopyOf(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object[] array)
            {
                array = (Object[])array.Clone();
                for (int i = 0; i < array.Length; i++)
                    array[i] = (Object)CopyOf(array[i], copies);
                return array;
            }
            return value is Object o && copies.TryGetValue(o, out var copy) ? copy : value;
        }

        // done at the end of the frame
        public static void Destroy(Object o) => doomed.Add(o);

        internal static void DestroyDoomed()
        {
            foreach (var o in doomed)
            {
                if (o is Component c)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else
                    foreach (var g in GameObject.all.Where(g => g.transform.IsChildOf(((GameObject)o).transform)).ToList())
                    {
                        GameObject.all.Remove(g);
                        g.destroyed = true;
                    }
            }
            doomed.Clear();
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        // joins the current scene
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, which calls Awake and OnEnable on a new script at once, this stub calls
        /// neither; Engine.Frame runs only Start and Update.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Unlike Unity, localEulerAngles and rotation are separate fields here, so setting one
        /// leaves the other unchanged.
        /// </summary>
        public Vector3 localEulerAngles;
        public Quaternion rotation;

        // the world position; a child keeps its place relative to its parent
        public Vector3 position
        {
            // Only the parent's position is added; Unity's world position also applies the
            // parent's rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform = value;
                position = world;
            }
        }

        internal bool IsChildOf(Transform t) => this == t || parentTransform != null && parentTransform.IsChildOf(t);
        /// <summary>
        /// Moves in world space; Unity's Translate(Vector3) moves along the transform's own axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;
    }
}
