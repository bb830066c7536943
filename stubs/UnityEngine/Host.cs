// Part of the Unity engine stand-in: Host, the player's side of the engine (the frame loop, input, scenes and prefabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("player")]

namespace UnityEngine
{
    public static class Host
    {
        public static string dataPath = "Assets";
        public static string persistentDataPath;
        public static Action<string> sceneLoader;
        public static Action<string> output = Console.WriteLine;
        public static bool quitRequested;

        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        internal static List<Behaviour> starting = new List<Behaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static List<KeyValuePair<Object, float>> destroying = new List<KeyValuePair<Object, float>>();
        internal static List<KeyValuePair<string, AsyncOperation>> loading = new List<KeyValuePair<string, AsyncOperation>>();
        static Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static GameObject mouseOver;
        static GameObject mouseDownOn;

        internal class Invocation
        {
            internal MonoBehaviour target;
            internal string method;
            internal float time;

            internal Invocation(MonoBehaviour target, string method, float time)
            {
                this.target = target;
                this.method = method;
                this.time = time;
            }
        }

        // Takes the prefab's hierarchy out of the scene; Resources.Load(resourcePath) returns it from then on.
        public static void RegisterPrefab(string resourcePath, GameObject prefab)
        {
            Transform t = prefab.transform;
            if (t.parentTransform != null)
            {
                t.parentTransform.children.Remove(t);
                t.parentTransform = null;
            }
            RemoveFromScene(prefab);
            prefab.isAsset = true;
            prefab.active = true;
            prefabs[resourcePath] = prefab;
        }

        static void RemoveFromScene(GameObject go)
        {
            GameObject.all.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                RemoveFromScene(child.gameObject);
            }
        }

        public static void SetMousePosition(Vector3 p)
        {
            Input.mouse = p;
        }

        public static void SetMouseButton(int button, bool down)
        {
            Input.mouseButtons.Set(button, down);
        }

        public static void SetKey(KeyCode key, bool down)
        {
            Input.keys.Set((int)key, down);
        }

        // One finger on the screen at p in the given phase, until the next SetTouch or LiftTouch.
        public static void SetTouch(TouchPhase phase, Vector3 p)
        {
            Touch touch = new Touch();
            touch.touchPhase = phase;
            touch.touchPosition = p;
            Input.fingers = new Touch[] { touch };
        }

        public static void LiftTouch()
        {
            Input.fingers = new Touch[0];
        }

        // One frame in Unity's order.
        public static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.delta = deltaTime * Time.timeScale;
            Time.time += Time.delta;
            Time.realtime += deltaTime;
            Input.NextFrame();

            foreach (Behaviour b in starting.ToArray())
            {
                if (b.destroyed)
                {
                    starting.Remove(b);
                }
                else if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    starting.Remove(b);
                    b.started = true;
                    Send(b, "Start");
                }
            }

            SendMouseMessages();
            Broadcast("Update");

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && !co.stopped && !(co.waitFor is WaitForEndOfFrame) && co.Ready())
                {
                    co.Resume();
                }
            }
            coroutines.RemoveAll(co => co.done || co.stopped);

            foreach (Invocation i in invokes.ToArray())
            {
                if (Time.time >= i.time)
                {
                    invokes.Remove(i);
                    MethodInfo m = FindMethod(i.target.GetType(), i.method);
                    if (!i.target.destroyed && m != null)
                    {
                        Call(i.target, m);
                    }
                }
            }

            AI.NavMeshAgent.StepAll(Time.deltaTime);
            Broadcast("LateUpdate");

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.done && !co.stopped && co.waitFor is WaitForEndOfFrame)
                {
                    co.Resume();
                }
            }
            coroutines.RemoveAll(co => co.done || co.stopped);

            foreach (KeyValuePair<Object, float> d in destroying.ToArray())
            {
                if (d.Value <= Time.time)
                {
                    destroying.Remove(d);
                    if (!d.Key.destroyed)
                    {
                        d.Key.DestroyNow();
                    }
                }
            }

            foreach (KeyValuePair<string, AsyncOperation> load in loading.ToArray())
            {
                loading.Remove(load);
                LoadScene(load.Key);
                load.Value.done = true;
            }
        }

        // Destroys every root object not kept with DontDestroyOnLoad, then the player creates the scene.
        static void LoadScene(string name)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                if (!go.destroyed && go.transform.parentTransform == null && !go.keepOnLoad)
                {
                    go.DestroyNow();
                }
            }
            if (sceneLoader != null)
            {
                sceneLoader(name);
            }
            Application.loadedLevelName = name;
        }

        // Legacy mouse events for the collider or GUI element under the mouse; a finger sends none.
        static void SendMouseMessages()
        {
            GameObject hit = MousePick.Pick(Input.mouse);
            if (hit != mouseOver)
            {
                SendToObject(mouseOver, "OnMouseExit");
                mouseOver = hit;
                SendToObject(hit, "OnMouseEnter");
            }
            SendToObject(hit, "OnMouseOver");
            if (Input.mouseButtons.down.Contains(0) && hit != null)
            {
                mouseDownOn = hit;
                SendToObject(hit, "OnMouseDown");
            }
            if (Input.mouseButtons.up.Contains(0) && mouseDownOn != null)
            {
                GameObject target = mouseDownOn;
                mouseDownOn = null;
                SendToObject(target, "OnMouseUp");
            }
        }

        static void SendToObject(GameObject go, string message)
        {
            if (go == null)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.awoken && b.enabled && !b.destroyed && go.activeInHierarchy)
                {
                    Send(b, message);
                }
            }
        }

        static void Broadcast(string message)
        {
            foreach (GameObject go in GameObject.all.ToArray())
            {
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
                    {
                        Send(b, message);
                    }
                }
            }
        }

        // Awake once, OnEnable if enabled, then Start waits for the next frame.
        internal static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                starting.Add(b);
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                Send(b, "OnEnable");
            }
        }

        internal static void StopCoroutines(Behaviour b)
        {
            foreach (Coroutine co in coroutines)
            {
                if (co.owner == (object)b)
                {
                    co.stopped = true;
                }
            }
        }

        // Calls a message method (any access, no parameters) if the script has one; an IEnumerator result runs as a coroutine.
        internal static void Send(Behaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            if (m != null)
            {
                Call(b, m);
            }
        }

        static void Call(Behaviour b, MethodInfo m)
        {
            object result;
            try
            {
                result = m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return;
            }
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = b as MonoBehaviour;
            if (routine != null && mb != null)
            {
                mb.StartCoroutine(routine);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                methods[type] = byName;
            }
            MethodInfo m;
            if (!byName.TryGetValue(name, out m))
            {
                for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                        null, Type.EmptyTypes, null);
                }
                byName[name] = m;
            }
            return m;
        }

        // A script's exception is logged and the game goes on, as in Unity.
        internal static void LogException(Exception e)
        {
            output(e.ToString());
        }

        // The application goes to the background: OnApplicationPause to every started script.
        public static void ApplicationPause()
        {
            Broadcast("OnApplicationPause");
        }

        // Clears the scene, prefabs, time, input and the stand-in's caches; the settings above stay.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all)
            {
                MarkDestroyed(go);
            }
            foreach (GameObject go in prefabs.Values)
            {
                MarkDestroyed(go);
            }
            GameObject.all.Clear();
            prefabs.Clear();
            starting.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroying.Clear();
            loading.Clear();
            mouseOver = null;
            mouseDownOn = null;
            quitRequested = false;
            Camera.allCameras.Clear();
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            QualitySettings.Reset();
            PlayerPrefs.Forget();
            Resources.Forget();
            AssetBundle.Forget();
            Application.loadedLevelName = null;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }
    }
}
