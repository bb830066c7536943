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
    /// Runs one command line: click, rclick, key, wait, answer, screen or quit.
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
                quit = true;
                break;
            default:
                Host.output("unknown command: " + command);
                break;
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
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Host.output("no object " + name);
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
        KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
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
