// Part of the Unity engine stand-in: MonoBehaviour, the base of the game's scripts (coroutines, Invoke, print).
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Runs the routine at once up to its first yield; the frame loop resumes it from then on.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Host.output("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Resume();
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Host.FindMethod(GetType(), methodName);
            if (m == null)
            {
                Host.output("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
