// Part of the Unity engine stand-in: Component, the base of everything attached to a GameObject.
namespace UnityEngine
{
    /// <summary>
    /// Forwards name, tag and GetComponent to its GameObject; destroying a Transform silently does
    /// nothing here, where Unity logs an error.
    /// </summary>
    public class Component : Object
    {
        internal GameObject attachedTo;

        public GameObject gameObject
        {
            get { return attachedTo; }
            internal set { attachedTo = value; }
        }

        public Transform transform
        {
            get { return attachedTo.transform; }
        }

        public override string name
        {
            get { return attachedTo.name; }
            set { attachedTo.name = value; }
        }

        public string tag
        {
            get { return attachedTo.tag; }
            set { attachedTo.tag = value; }
        }

        public T GetComponent<T>()
        {
            return attachedTo.GetComponent<T>();
        }

        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                return;
            }
            Behaviour b = this as Behaviour;
            if (b != null && b.awoken)
            {
                if (b.enabled && attachedTo.activeInHierarchy)
                {
                    Host.Send(b, "OnDisable");
                }
                Host.StopCoroutines(b);
                Host.Send(b, "OnDestroy");
            }
            attachedTo.components.Remove(this);
            destroyed = true;
        }
    }
}
