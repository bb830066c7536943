using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Unity's part at run time: starts the first scene, runs frames of 1/30 s, turns commands into
/// input, and prints the texts the game shows. Program and the tests drive the game through it.
/// </summary>
public static class Game
{
    public const float frameTime = 1f / 30f;

    public static bool quit;

    static Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();

    /// <summary>
    /// Points the stand-in at Assets/ and the data folder, registers the scene loader and the
    /// prefabs, creates the first scene and runs the boot until the main menu is up.
    /// </summary>
    public static void Start(string dataDir)
    {
        Host.Reset();
        ResetScripts();
        quit = false;
        shownTexts.Clear();

        Host.dataPath = FindAssets();
        Host.persistentDataPath = Path.GetFullPath(dataDir);
        Directory.CreateDirectory(Host.persistentDataPath);
        Device.ReadSettings(Path.Combine(Host.persistentDataPath, "device.json"));
        Host.sceneLoader = Scenes.Load;

        Scenes.RegisterPrefabs();
        Scenes.BuildLoading();
        Host.SetMousePosition(new Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0));

        Wait(2f);
    }

    /// <summary>
    /// The static fields of the game's scripts as they were before the first start.
    /// </summary>
    static Dictionary<FieldInfo, object> initialStatics;

    /// <summary>
    /// Sets the static fields of the game's scripts back to their initial values, as Unity's
    /// reload of the scripts does on entering play, so a second start in one process (the tests)
    /// starts fresh. Arrays and collections get fresh copies of their initial contents.
    /// </summary>
    static void ResetScripts()
    {
        if (initialStatics == null)
        {
            initialStatics = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(Loading).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters)
                {
                    continue;
                }
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral && !f.IsInitOnly)
                    {
                        initialStatics[f] = Copy(f.GetValue(null));
                    }
                }
            }
            return;
        }
        foreach (KeyValuePair<FieldInfo, object> f in initialStatics)
        {
            f.Key.SetValue(null, Copy(f.Value));
        }
    }

    static object Copy(object value)
    {
        if (value is Array)
        {
            return ((Array)value).Clone();
        }
        if (value is System.Collections.ICollection)
        {
            foreach (ConstructorInfo c in value.GetType().GetConstructors())
            {
                ParameterInfo[] p = c.GetParameters();
                if (p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value))
                {
                    return c.Invoke(new object[] { value });
                }
            }
        }
        return value;
    }

    /// <summary>
    /// Assets/ in the working directory, else next to the program or one of its parent folders.
    /// </summary>
    static string FindAssets()
    {
        if (Directory.Exists("Assets"))
        {
            return Path.GetFullPath("Assets");
        }
        string dir = AppContext.BaseDirectory;
        while (dir != null)
        {
            if (Directory.Exists(Path.Combine(dir, "Assets")))
            {
                return Path.Combine(dir, "Assets");
            }
            dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
        }
        return Path.GetFullPath("Assets");
    }

    /// <summary>
    /// Runs one command line: click, rclick, drag, hold, tap, type, key, wait, answer, screen or quit.
    /// </summary>
    public static void Run(string command)
    {
        string[] parts = command.Trim().Split(new char[] { ' ' }, 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "":
                break;
            case "click":
                Click(arg, 0);
                break;
            case "rclick":
                Click(arg, 1);
                break;
            case "drag":
                Drag(arg);
                break;
            case "hold":
                Hold(arg);
                break;
            case "tap":
                Tap(arg);
                break;
            case "type":
                Type(arg);
                break;
            case "key":
                Key(arg);
                break;
            case "wait":
                Wait(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "answer":
                Device.Answer(int.Parse(arg));
                Frame();
                break;
            case "screen":
                ShowScreen();
                break;
            case "quit":
                Leave();
                break;
            default:
                Host.output("unknown command: " + command);
                break;
        }
    }

    /// <summary>
    /// The user leaves the game (quit, the end of the input): as a phone does with an app that is
    /// left, the game gets OnApplicationPause first. Not after the game's own quit.
    /// </summary>
    public static void Leave()
    {
        if (!quit)
        {
            Host.ApplicationPause();
            quit = true;
        }
    }

    /// <summary>
    /// One frame; an exception is printed as Unity's console would show it and play goes on.
    /// </summary>
    public static void Frame()
    {
        try
        {
            Host.Frame(frameTime);
        }
        catch (Exception e)
        {
            Host.output(e.GetType().Name + ": " + e.Message);
            Host.output(e.StackTrace);
        }
        PrintTexts();
        if (Host.quitRequested)
        {
            quit = true;
        }
    }

    public static void Wait(float seconds)
    {
        int frames = (int)Math.Ceiling(seconds / frameTime - 0.001f);
        for (int i = 0; i < frames && !quit; i++)
        {
            Frame();
        }
    }

    /// <summary>
    /// Moves the mouse over NAME, then presses and releases the button over the next two frames.
    /// </summary>
    public static void Click(string name, int button)
    {
        GameObject go = FindShown(name);
        if (go == null)
        {
            Host.output("no object " + name);
            return;
        }
        UnityEngine.UI.Button uiButton = go.GetComponent<UnityEngine.UI.Button>();
        if (uiButton != null && button == 0)
        {
            // A uGUI button: the event system taps it and raises its onClick.
            try
            {
                uiButton.onClick.Invoke();
            }
            catch (Exception e)
            {
                Host.output(e.GetType().Name + ": " + e.Message);
                Host.output(e.StackTrace);
            }
            Frame();
            return;
        }
        if (go.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>() != null && button == 0)
        {
            Press(go, 0);
            return;
        }
        Vector3 p = ScreenPoint(go);
        Host.SetMousePosition(p);
        Frame();
        Host.SetMouseButton(button, true);
        Frame();
        Host.SetMouseButton(button, false);
        Frame();
    }

    /// <summary>
    /// "NAME SECONDS": presses the left button over NAME, holds it for SECONDS and releases it.
    /// </summary>
    public static void Hold(string arg)
    {
        int space = arg.LastIndexOf(' ');
        GameObject go = space < 0 ? null : FindShown(arg.Substring(0, space).Trim());
        if (go == null)
        {
            Host.output("no object " + arg);
            return;
        }
        float seconds = float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture);
        if (go.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>() != null)
        {
            Press(go, seconds);
            return;
        }
        Host.SetMousePosition(ScreenPoint(go));
        Frame();
        Host.SetMouseButton(0, true);
        Frame();
        Wait(seconds);
        Host.SetMouseButton(0, false);
        Frame();
    }

    /// <summary>
    /// A finger touches NAME and lifts there the next frame; it sends no mouse events.
    /// </summary>
    public static void Tap(string name)
    {
        GameObject go = FindShown(name);
        if (go == null)
        {
            Host.output("no object " + name);
            return;
        }
        Vector3 p = ScreenPoint(go);
        Host.SetTouch(TouchPhase.Began, p);
        Frame();
        Host.SetTouch(TouchPhase.Ended, p);
        Frame();
        Host.LiftTouch();
        Frame();
    }

    /// <summary>
    /// A uGUI element that takes the pointer itself: the event system sends it the press, then
    /// the release SECONDS later.
    /// </summary>
    static void Press(GameObject go, float seconds)
    {
        UnityEngine.EventSystems.PointerEventData data = new UnityEngine.EventSystems.PointerEventData();
        go.GetComponent<UnityEngine.EventSystems.IPointerDownHandler>().OnPointerDown(data);
        Frame();
        Wait(seconds);
        UnityEngine.EventSystems.IPointerUpHandler up = go.GetComponent<UnityEngine.EventSystems.IPointerUpHandler>();
        if (up != null)
        {
            up.OnPointerUp(data);
        }
        Frame();
    }

    /// <summary>
    /// Types TEXT into the input field on the screen, in place of what it held (the keyboard types
    /// into the focused field).
    /// </summary>
    public static void Type(string text)
    {
        foreach (GameObject go in SceneObjects())
        {
            UnityEngine.UI.InputField field = go.GetComponent<UnityEngine.UI.InputField>();
            if (field != null && field.enabled && Active(go))
            {
                field.text = text;
                Frame();
                return;
            }
        }
        Host.output("no text field");
    }

    /// <summary>
    /// Presses the left button over the object before " to ", moves the mouse to the object after
    /// it over ten frames and releases the button there.
    /// </summary>
    public static void Drag(string arg)
    {
        int to = arg.IndexOf(" to ");
        GameObject from = to < 0 ? null : FindShown(arg.Substring(0, to).Trim());
        GameObject target = to < 0 ? null : FindShown(arg.Substring(to + 4).Trim());
        if (from == null || target == null)
        {
            Host.output("no objects " + arg);
            return;
        }
        Vector3 a = ScreenPoint(from);
        Vector3 b = ScreenPoint(target);
        Host.SetMousePosition(a);
        Frame();
        Host.SetMouseButton(0, true);
        Frame();
        for (int i = 1; i <= 10; i++)
        {
            Host.SetMousePosition(Vector3.Lerp(a, b, i / 10f));
            Frame();
        }
        Host.SetMouseButton(0, false);
        Frame();
    }

    /// <summary>
    /// The active object NAME; "NAME N" is the N-th of several objects of that name, counted on
    /// the screen row by row from the top left.
    /// </summary>
    public static GameObject FindShown(string name)
    {
        GameObject go = GameObject.Find(name);
        int space = name.LastIndexOf(' ');
        int n;
        if (go != null || space < 0 || !int.TryParse(name.Substring(space + 1), out n))
        {
            return go;
        }
        string first = name.Substring(0, space).Trim();
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject o in SceneObjects())
        {
            if (o.name == first && Active(o))
            {
                found.Add(o);
            }
        }
        found.Sort((p, q) =>
        {
            Vector3 a = ScreenPoint(p);
            Vector3 b = ScreenPoint(q);
            return Math.Round(a.y) != Math.Round(b.y) ? Math.Round(b.y).CompareTo(Math.Round(a.y)) : a.x.CompareTo(b.x);
        });
        return n >= 1 && n <= found.Count ? found[n - 1] : null;
    }

    /// <summary>
    /// A GUI element's screen rectangle centre, else its collider's centre seen through the
    /// game's active camera.
    /// </summary>
    public static Vector3 ScreenPoint(GameObject go)
    {
        GUIElement gui = go.GetComponent<GUIElement>();
        if (gui != null)
        {
            Rect r = gui.GetScreenRect();
            return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
        }
        Camera cam = null;
        if (Data.MGS != null && Data.MGS.ActiveCamera != null)
        {
            cam = Data.MGS.ActiveCamera;
        }
        if (cam == null)
        {
            cam = Camera.main;
        }
        Collider col = go.GetComponent<Collider>();
        Vector3 world = col != null ? col.bounds.center : go.transform.position;
        Vector3 s = cam.WorldToScreenPoint(world);
        return new Vector3(s.x, s.y, 0);
    }

    public static void Key(string name)
    {
        KeyCode key;
        if (!Enum.TryParse(name, true, out key))
        {
            Host.output("no key " + name);
            return;
        }
        Host.SetKey(key, true);
        Frame();
        Host.SetKey(key, false);
        Frame();
    }

    /// <summary>
    /// Active objects whose renderer or GUI element is enabled, with their texts.
    /// </summary>
    public static void ShowScreen()
    {
        foreach (GameObject go in SceneObjects())
        {
            if (!Active(go))
            {
                continue;
            }
            GUIText text = go.GetComponent<GUIText>();
            GUITexture tex = go.GetComponent<GUITexture>();
            Renderer rend = go.GetComponent<Renderer>();
            UnityEngine.UI.Text uiText = go.GetComponent<UnityEngine.UI.Text>();
            if (text != null && text.enabled && OnScreen(text))
            {
                Host.output("screen: " + go.name + " \"" + text.text + "\"");
            }
            else if (uiText != null && uiText.enabled)
            {
                Host.output("screen: " + go.name + " \"" + uiText.text + "\"");
            }
            else if ((tex != null && tex.enabled && OnScreen(tex)) || (rend != null && rend.enabled))
            {
                Host.output("screen: " + go.name);
            }
        }
    }

    /// <summary>
    /// A GUI element inside the screen; the game hides many by moving them off it.
    /// </summary>
    static bool OnScreen(GUIElement e)
    {
        Rect r = e.GetScreenRect();
        return r.xMax >= 0 && r.yMax >= 0 && r.x <= UnityEngine.Screen.width && r.y <= UnityEngine.Screen.height;
    }

    /// <summary>
    /// Prints each on-screen text once when it changes.
    /// </summary>
    static void PrintTexts()
    {
        foreach (GameObject go in SceneObjects())
        {
            GUIText t = go.GetComponent<GUIText>();
            if (t != null)
            {
                ShowText(t, t.enabled && Active(go) ? t.text : "");
            }
            UnityEngine.UI.Text ui = go.GetComponent<UnityEngine.UI.Text>();
            if (ui != null)
            {
                ShowText(ui, ui.enabled && Active(go) ? ui.text : "");
            }
        }
    }

    /// <summary>
    /// Every live scene object (the stand-in lets the player see its internals, as Unity sees its
    /// own).
    /// </summary>
    public static GameObject[] SceneObjects()
    {
        return GameObject.all.ToArray();
    }

    public static bool Active(GameObject go)
    {
        return go.activeInHierarchy;
    }

    static void ShowText(Component c, string text)
    {
        if (text == null)
        {
            text = "";
        }
        string old;
        if (!shownTexts.TryGetValue(c, out old))
        {
            old = "";
        }
        if (old != text)
        {
            shownTexts[c] = text;
            if (text.Trim() != "")
            {
                Host.output("text " + c.gameObject.name + ": " + text.Replace("\n", " ").Replace("\r", "").Trim());
            }
        }
    }
}
