// Part of the Unity engine stand-in: UnityEvent, the event a uGUI Button raises when tapped; the calls a scene wires to it are its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                call();
            }
        }

        // The copy in an instantiated hierarchy: calls on its objects go to their copies.
        internal T Copy<T>(Dictionary<Object, Object> map) where T : UnityEvent, new()
        {
            T copy = new T();
            foreach (UnityAction call in calls)
            {
                Object target = call.Target as Object;
                Object mapped;
                if (target != null && map.TryGetValue(target, out mapped))
                {
                    copy.calls.Add((UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, call.Method));
                }
                else
                {
                    copy.calls.Add(call);
                }
            }
            return copy;
        }
    }
}
