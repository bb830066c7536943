// Part of the Unity engine stand-in: GameObject, an object in the scene holding a Transform and other components.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each created object in the static list that Find, FindGameObjectsWithTag and
    /// Camera.allCameras walk until it is destroyed, with the Transform always first among
    /// components; activeInHierarchy is internal here, public in Unity.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keepOnLoad;
        internal bool isAsset;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            all.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parentTransform;
                return active && !destroyed && (p == null ? !isAsset : p.gameObject.activeInHierarchy);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        /// <summary>
        /// Any int is kept, while Unity rejects layers outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted, while Unity throws for a tag not defined in its tag manager.
        /// </summary>
        public string tag
        {
            get { return objectTag; }
            set { objectTag = value; }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was)
            {
                SetHierarchyActive(!was);
            }
        }

        // Sends Awake/OnEnable or OnDisable through the part of the hierarchy whose activeInHierarchy just became on.
        internal void SetHierarchyActive(bool on)
        {
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed || activeInHierarchy != on)
                {
                    continue;
                }
                if (on)
                {
                    Host.Wake(b);
                }
                else if (b.awoken)
                {
                    if (b.enabled)
                    {
                        Host.Send(b, "OnDisable");
                    }
                    Host.StopCoroutines(b);
                }
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.SetHierarchyActive(on);
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)System.Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            Transform t = c as Transform;
            if (t != null)
            {
                // A RectTransform takes the place of the plain Transform, keeping its values, parent and children.
                Transform old = transform;
                t.CopyFrom(old);
                components[0] = t;
                old.destroyed = true;
                return c;
            }
            components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null && activeInHierarchy)
            {
                Host.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in components)
            {
                if (c.GetType().Name == type || c.GetType().FullName == type)
                {
                    return c;
                }
            }
            return null;
        }

        // Finds an active object by name, or by a path of names ("Parent/Child", "/Root/Child").
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            bool rooted = name.StartsWith("/");
            string first = rooted ? parts[1] : parts[0];
            foreach (GameObject go in all)
            {
                if (go.name != first || !go.activeInHierarchy || (rooted && go.transform.parentTransform != null))
                {
                    continue;
                }
                Transform t = go.transform;
                for (int i = rooted ? 2 : 1; i < parts.Length && t != null; i++)
                {
                    t = t.Find(parts[i]);
                }
                if (t != null && t.gameObject.activeInHierarchy)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        /// <summary>
        /// An undefined tag yields an empty array here, while Unity throws instead.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in all)
            {
                if (go.objectTag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }

        internal override void DestroyNow()
        {
            bool was = activeInHierarchy;
            active = false;
            if (was)
            {
                SetHierarchyActive(false);
            }
            DestroyTree();
            Transform p = transform.parentTransform;
            if (p != null)
            {
                p.children.Remove(transform);
            }
        }

        void DestroyTree()
        {
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.DestroyTree();
            }
            foreach (Component c in components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.awoken && !b.destroyed)
                {
                    Host.Send(b, "OnDestroy");
                }
                c.destroyed = true;
            }
            destroyed = true;
            all.Remove(this);
        }

        // Copies a hierarchy for Instantiate: new objects in the scene, components copied field by field.
        internal static GameObject CloneHierarchy(GameObject original, Dictionary<Object, Object> map)
        {
            List<Component> copies = new List<Component>();
            GameObject root = CloneTree(original, null, map, copies);
            foreach (Component c in copies)
            {
                if (c is MonoBehaviour)
                {
                    RemapFields(c, map);
                }
            }
            foreach (Component c in copies)
            {
                c.OnCloned(map);
            }
            return root;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copy.layer = original.layer;
            copy.objectTag = original.objectTag;
            map[original] = copy;
            foreach (Component c in original.components)
            {
                Component cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                Behaviour b = cc as Behaviour;
                if (b != null)
                {
                    b.awoken = false;
                    b.started = false;
                }
                Transform t = cc as Transform;
                if (t != null)
                {
                    t.children = new List<Transform>();
                    t.parentTransform = parent;
                    if (parent != null)
                    {
                        parent.children.Add(t);
                    }
                    copy.components[0] = t;
                }
                else
                {
                    copy.components.Add(cc);
                }
                map[c] = cc;
                copies.Add(cc);
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map, copies);
            }
            return copy;
        }

        // References into the copied hierarchy are pointed at the copies; serialized arrays and lists get their own copy.
        static void RemapFields(Component c, Dictionary<Object, Object> map)
        {
            // Object references are remapped in every field, serialized or not, and other
            // serialized reference fields such as plain serializable classes stay shared with the
            // original, whereas Unity's Instantiate deep-copies those.
            for (System.Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized;
                    if (value is Object)
                    {
                        Object copy;
                        if (map.TryGetValue((Object)value, out copy))
                        {
                            f.SetValue(c, copy);
                        }
                    }
                    else if (serialized && value is System.Array && f.FieldType.IsArray)
                    {
                        System.Array array = (System.Array)((System.Array)value).Clone();
                        if (array.Rank == 1)
                        {
                            for (int i = 0; i < array.Length; i++)
                            {
                                array.SetValue(Remap(array.GetValue(i), map), i);
                            }
                        }
                        f.SetValue(c, array);
                    }
                    else if (serialized && value is System.Collections.IList && f.FieldType.IsGenericType
                        && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        System.Collections.IList list = (System.Collections.IList)System.Activator.CreateInstance(f.FieldType);
                        foreach (object item in (System.Collections.IList)value)
                        {
                            list.Add(Remap(item, map));
                        }
                        f.SetValue(c, list);
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object && map.TryGetValue((Object)value, out copy))
            {
                return copy;
            }
            return value;
        }
    }
}
