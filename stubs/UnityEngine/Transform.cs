// Part of the Unity engine stand-in: Transform, position, rotation and scale of a GameObject within its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 pos;
        Quaternion rot = Quaternion.identity;
        Vector3 scale = new Vector3(1f, 1f, 1f);

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get { return pos; }
            set { pos = value; }
        }

        public Quaternion localRotation
        {
            get { return rot; }
            set { rot = Normalize(value); }
        }

        public Vector3 localScale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? pos : parentTransform.LocalToWorld(pos); }
            set { pos = parentTransform == null ? value : parentTransform.WorldToLocal(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? rot : parentTransform.rotation * rot; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            get { return rot.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward
        {
            get { return rotation * new Vector3(0f, 0f, 1f); }
        }

        public Vector3 up
        {
            get { return rotation * new Vector3(0f, 1f, 0f); }
        }

        /// <summary>
        /// Multiplies the local scales axis by axis up the parent chain and ignores rotation; Unity
        /// derives lossyScale from the world matrix, so the two differ under rotated parents with
        /// uneven scales.
        /// </summary>
        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentTransform == null ? new Vector3(1f, 1f, 1f) : parentTransform.lossyScale;
                return new Vector3(s.x * scale.x, s.y * scale.y, s.z * scale.z);
            }
        }

        // Setting the parent keeps the world position, rotation and scale, as Unity does.
        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        internal void SetParent(Transform p)
        {
            if ((object)p == parentTransform)
            {
                return;
            }
            bool was = gameObject.activeInHierarchy;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            position = worldPos;
            rotation = worldRot;
            Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
            scale = new Vector3(Divide(worldScale.x, ps.x), Divide(worldScale.y, ps.y), Divide(worldScale.z, ps.z));
            if (gameObject.activeInHierarchy != was)
            {
                gameObject.SetHierarchyActive(!was);
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                throw new System.Exception("Transform child out of bounds");
            }
            return children[index];
        }

        // Finds a child by name, or by a path of names, active or not.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in t.children)
                {
                    if (child.gameObject.name == part)
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                t = found;
            }
            return t;
        }

        public void Translate(float x, float y, float z)
        {
            position = position + TransformDirection(new Vector3(x, y, z));
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = rot * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        internal Vector3 LocalToWorld(Vector3 p)
        {
            Vector3 v = rot * new Vector3(p.x * scale.x, p.y * scale.y, p.z * scale.z) + pos;
            return parentTransform == null ? v : parentTransform.LocalToWorld(v);
        }

        internal Vector3 WorldToLocal(Vector3 p)
        {
            if (parentTransform != null)
            {
                p = parentTransform.WorldToLocal(p);
            }
            Vector3 v = Quaternion.Inverse(rot) * (p - pos);
            return new Vector3(Divide(v.x, scale.x), Divide(v.y, scale.y), Divide(v.z, scale.z));
        }

        // Takes over the place of another transform (AddComponent<RectTransform> on a GameObject).
        internal void CopyFrom(Transform old)
        {
            pos = old.pos;
            rot = old.rot;
            scale = old.scale;
            parentTransform = old.parentTransform;
            if (parentTransform != null)
            {
                parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            }
            children = old.children;
            foreach (Transform child in children)
            {
                child.parentTransform = this;
            }
        }

        static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        static Quaternion Normalize(Quaternion q)
        {
            float m = System.MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m == 0f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }
}
