// Part of the Unity engine stand-in: what a coroutine can yield, and the Coroutine that the frame loop resumes.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Yield instructions carry only what Coroutine.Ready needs; Ready treats WaitForEndOfFrame
    /// like null, ready once frameCount passes the yield frame, whereas Unity resumes it at the end
    /// of the same frame.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;

        public bool isDone
        {
            get { return done; }
        }

        /// <summary>
        /// Jumps from 0 to 1 when done, while Unity reports intermediate progress.
        /// </summary>
        public float progress
        {
            get { return done ? 1f : 0f; }
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle bundle;

        public AssetBundle assetBundle
        {
            get { return bundle; }
        }
    }

    public abstract class CustomYieldInstruction
    {
        internal abstract bool keepWaiting { get; }
    }

    // A running coroutine: a stack of routines (a yielded IEnumerator runs nested) and what it waits for.
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal object waitFor;
        int waitFrame;
        float waitUntil;
        internal bool done;
        internal bool stopped;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            routines.Push(routine);
        }

        internal bool Ready()
        {
            if (waitFor is WaitForSeconds)
            {
                return Time.time >= waitUntil;
            }
            if (waitFor is AsyncOperation)
            {
                return ((AsyncOperation)waitFor).isDone;
            }
            if (waitFor is CustomYieldInstruction)
            {
                return !((CustomYieldInstruction)waitFor).keepWaiting;
            }
            if (waitFor is Coroutine)
            {
                return ((Coroutine)waitFor).done;
            }
            // null, numbers, false, textures...: the next frame.
            return Time.frameCount > waitFrame;
        }

        internal void Resume()
        {
            while (routines.Count > 0 && !stopped)
            {
                IEnumerator routine = routines.Peek();
                bool more;
                try
                {
                    more = routine.MoveNext();
                }
                catch (System.Exception e)
                {
                    Host.LogException(e);
                    stopped = true;
                    return;
                }
                if (!more)
                {
                    routines.Pop();
                    continue;
                }
                waitFor = routine.Current;
                if (waitFor is IEnumerator)
                {
                    routines.Push((IEnumerator)waitFor);
                    continue;
                }
                waitFrame = Time.frameCount;
                if (waitFor is WaitForSeconds)
                {
                    waitUntil = Time.time + ((WaitForSeconds)waitFor).seconds;
                }
                return;
            }
            done = !stopped;
        }
    }
}
