// Part of the Unity engine stand-in: UnityEngine.Object, the base of every engine object, with Unity's "fake null".
using System.Collections.Generic;

namespace UnityEngine
{
    public abstract class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object, like a missing one, compares equal to null and converts to false.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return (object)x == (object)y;
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return exists != null;
        }

        public override string ToString()
        {
            return destroyed ? "null" : name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        // The object goes at the end of the frame in which its time comes.
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
            {
                Host.destroying.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if ((object)obj != null && !obj.destroyed)
            {
                obj.DestroyNow();
            }
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        // Marks the whole hierarchy of a GameObject or component to survive scene loads.
        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            GameObject go = component != null ? component.gameObject : target as GameObject;
            if (go != null)
            {
                Transform t = go.transform;
                while (t.parentTransform != null)
                {
                    t = t.parentTransform;
                }
                t.gameObject.keepOnLoad = true;
            }
        }

        public static Object Instantiate(Object original)
        {
            return Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Clone(original, true, position, rotation);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, false, Vector3.zero, Quaternion.identity);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, true, position, rotation);
        }

        // A GameObject (or a component's GameObject) is copied with its whole hierarchy; other objects are copied alone.
        static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new System.ArgumentException("The Object you want to instantiate is null.");
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            Component component = original as Component;
            GameObject go = component != null ? component.gameObject : original as GameObject;
            if (go == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                map[original] = copy;
                copy.OnCloned(map);
                return copy;
            }
            GameObject root = GameObject.CloneHierarchy(go, map);
            root.name = go.name + "(Clone)";
            if (place)
            {
                root.transform.position = position;
                root.transform.rotation = rotation;
            }
            if (root.activeInHierarchy)
            {
                root.SetHierarchyActive(true);
            }
            return component != null ? map[component] : root;
        }

        internal Object ShallowCopy()
        {
            return (Object)MemberwiseClone();
        }

        // Called on each copy made by Instantiate; map leads from every original object of the copied hierarchy to its copy.
        internal virtual void OnCloned(Dictionary<Object, Object> map)
        {
        }
    }
}
