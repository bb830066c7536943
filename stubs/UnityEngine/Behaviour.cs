// Part of the Unity engine stand-in: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (awoken && !destroyed && gameObject.activeInHierarchy)
                {
                    Host.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }
}
