using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The developer tools: the debug overlay of the interface scene (MainScript, MASC_Main with its
/// five pages and their data elements, the frame counter), shown by the password button HoldBtn,
/// and the tools room of the sample game ("Tools15"): the mask display and the reload switch.
/// </summary>
public static partial class Scenes
{
    /// <summary>The password of the debug button and the PlayerPrefs flag it switches.</summary>
    public const string debugPassword = "masc";
    public const string debugModeTag = "DebugMode";

    /// <summary>
    /// The overlay root "MASC" holds MainScript, MASC_Main and the data elements, named as the
    /// pages ask for them: MASC_Connect "Connect" (its addresses point at the sample server files
    /// in StreamingAssets), DebugingScript, VariableScript "Test" and VersionScript "Version". Its
    /// pages, in key order (1, 2, Keypad3, then by double tap): debugging, version control,
    /// display, buttons, console. It starts switched off; the debug button in the corner shows it
    /// when its flag is set.
    /// </summary>
    static void BuildDebugTools()
    {
        GameObject masc = Make("MASC", null, false);
        masc.AddComponent<NoDestroy>();
        masc.AddComponent<MainScript>();

        MASC_Connect connect = masc.AddComponent<MASC_Connect>();
        connect.MASC_Name = "Connect";
        connect.url = "file://" + Application.streamingAssetsPath + "/screenplay.txt";
        connect.urlLoca = "file://" + Application.streamingAssetsPath + "/loca_ge.txt";
        connect.fileName = "screenplayUpdate";
        connect.fileNameLoca = "locaUpdate";
        masc.AddComponent<DebugingScript>().MASC_Name = "DebugingScript";
        VariableScript variables = masc.AddComponent<VariableScript>();
        variables.MASC_Name = "Test";
        VersionScript version = masc.AddComponent<VersionScript>();
        version.MASC_Name = "Version";
        version.version = 1;

        GameObject fps = GuiText("FPS", 0.02f, 0.98f, masc, true);
        fps.transform.position = new Vector3(0.02f, 0.98f, 20);
        fps.AddComponent<FPS_Counter>();

        // Debugging: box 0 editor break (Connect 3), box 1 skip walking (DebugingScript 1).
        DebuggingPage debugging = Page<DebuggingPage>("DebuggingPage", "Debugging", masc);
        debugging.values = new MASC_Page.DataValue[] { Value("Connect", 3), Value("DebugingScript", 1) };
        debugging.checkBoxes = new MASC_Page.CheckBox[]
        {
            Box("EditorBreakBox", debugging, 0, 0, 0.7f),
            Box("SkipWalkingBox", debugging, 1, 1, 0.6f),
        };

        // Version control: the versions and the game state; button 0 downloads the screenplay,
        // button 1 the texts.
        VersionControlPage versions = Page<VersionControlPage>("VersionControlPage", "Version control", masc);
        versions.values = new MASC_Page.DataValue[] { Value("Version", 0), Value("Connect", 1), Value("Connect", 2), Value("Connect", 4) };
        versions.texts = new GUIText[]
        {
            PageText("AppVersion", versions, 0.7f),
            PageText("ScreenplayVersion", versions, 0.65f),
            PageText("LocaVersion", versions, 0.6f),
            PageText("GameState", versions, 0.55f),
        };
        versions.buttons = new GUI_Button[]
        {
            Button("DownloadScriptButton", "Download screenplay", versions, 0, 0.4f),
            Button("DownloadLocaButton", "Download texts", versions, 1, 0.3f),
        };

        // Display: the three values of "Test"; box 0 shows and sets the third.
        DisplayPage display = Page<DisplayPage>("DisplayPage", "Display", masc);
        display.values = new MASC_Page.DataValue[] { Value("Test", 0), Value("Test", 1), Value("Test", 2) };
        display.texts = new GUIText[]
        {
            PageText("Variable1", display, 0.7f),
            PageText("Variable2", display, 0.65f),
            PageText("Variable3", display, 0.6f),
            PageText("DisplayEvent", display, 0.55f),
        };
        display.checkBoxes = new MASC_Page.CheckBox[] { Box("Variable3Box", display, 0, 2, 0.45f) };

        ButtonPage buttons = Page<ButtonPage>("ButtonPage", "Buttons", masc);
        buttons.buttons = new GUI_Button[]
        {
            Button("Button1", "Number 1", buttons, 0, 0.7f),
            Button("Button2", "Number 2", buttons, 1, 0.6f),
        };

        // Console: a text field, and the output VariableScript writes to.
        ConsolePage console = Page<ConsolePage>("ConsolePage", "Console", masc);
        GameObject field = PageControl("ConsoleField", console, 0.7f);
        GUI_TextField textField = field.AddComponent<GUI_TextField>();
        textField.textfield = PageText("ConsoleInput", console, 0.7f);
        textField.textfield.transform.localPosition = new Vector3(0.15f, 0.7f, 2);
        console.textFields = new GUI_TextField[] { textField };
        variables.textOutput = PageText("ConsoleOutput", console, 0.6f);

        masc.AddComponent<MASC_Main>().pages = new MASC_Page[] { debugging, versions, display, buttons, console };

        // The debug button: held for two seconds it shows the password field; the next press
        // checks the password and switches the overlay.
        GameObject canvas = Make("DebugCanvas");
        canvas.AddComponent<RectTransform>();
        canvas.AddComponent<NoDestroy>();
        GameObject button = Make("DebugButton", canvas, true);
        RectTransform rect = button.AddComponent<RectTransform>();
        rect.anchorMin = new Vector2(1, 1);
        rect.anchorMax = new Vector2(1, 1);
        rect.sizeDelta = new Vector2(48, 48);
        button.AddComponent<Image>();
        GameObject passwordField = Make("PasswordField", canvas, true);
        passwordField.AddComponent<RectTransform>().sizeDelta = new Vector2(240, 40);
        InputField input = passwordField.AddComponent<InputField>();
        GameObject placeholder = Make("PasswordPlaceholder", passwordField, true);
        placeholder.AddComponent<RectTransform>();
        placeholder.AddComponent<Text>().text = "Password";
        HoldBtn hold = button.AddComponent<HoldBtn>();
        hold.holdTime = 2;
        hold.password = debugPassword;
        hold.saveTag = debugModeTag;
        hold.pw_Field = input;
        hold.objToShow = masc;
    }

    /// <summary>
    /// A page with its title, waiting left of the screen; it slides in to the screen's origin.
    /// The controls arrays start empty.
    /// </summary>
    static T Page<T>(string name, string title, GameObject masc) where T : MASC_Page
    {
        GameObject go = Make(name, masc, true);
        go.transform.position = new Vector3(-2, 0, 20);
        PageText(name + "Title", go, 0.9f).text = title;
        T page = go.AddComponent<T>();
        page.values = new MASC_Page.DataValue[0];
        page.textFields = new GUI_TextField[0];
        page.buttons = new GUI_Button[0];
        page.checkBoxes = new MASC_Page.CheckBox[0];
        page.texts = new GUIText[0];
        SetPositions(page, go.transform.position, new Vector3(0, 0, 20));
        return page;
    }

    /// <summary>
    /// The closed and open positions of the sliding page types (each declares its own).
    /// </summary>
    static void SetPositions(MASC_Page page, Vector3 closed, Vector3 open)
    {
        if (page is MASC_Page02)
        {
            ((MASC_Page02)page).closePosition = closed;
            ((MASC_Page02)page).openPosition = open;
        }
        else if (page is DisplayPage)
        {
            ((DisplayPage)page).closePosition = closed;
            ((DisplayPage)page).openPosition = open;
        }
        else if (page is ButtonPage)
        {
            ((ButtonPage)page).closePosition = closed;
            ((ButtonPage)page).openPosition = open;
        }
        else if (page is ConsolePage)
        {
            ((ConsolePage)page).closePosition = closed;
            ((ConsolePage)page).openPosition = open;
        }
    }

    static MASC_Page.DataValue Value(string element, int index)
    {
        MASC_Page.DataValue v = new MASC_Page.DataValue();
        v.elementName = element;
        v.dataIndex = index;
        return v;
    }

    static GUIText PageText(string name, MASC_Page page, float y)
    {
        return PageText(name, page.gameObject, y);
    }

    static GUIText PageText(string name, GameObject page, float y)
    {
        GameObject go = GuiText(name, 0, 0, page, true);
        go.transform.localPosition = new Vector3(0.1f, y, 2);
        return go.GetComponent<GUIText>();
    }

    static GameObject PageControl(string name, MASC_Page page, float y)
    {
        GameObject go = GuiTexture(name, 0, 0, new Rect(-16, -16, 32, 32), page.gameObject, true);
        go.transform.localPosition = new Vector3(0.1f, y, 1);
        return go;
    }

    /// <summary>
    /// A check box with its tick, linked to its page as the scene links it (the Page02 pages do
    /// not link their controls themselves).
    /// </summary>
    static MASC_Page.CheckBox Box(string name, MASC_Page page, int index, int value, float y)
    {
        GameObject go = PageControl(name, page, y);
        GameObject tick = GuiTexture(name + "Tick", 0, 0, new Rect(-12, -12, 24, 24), go, false);
        // Beneath the box, which takes the clicks.
        tick.transform.localPosition = new Vector3(0, 0, -0.5f);
        GUI_CheckBox box = go.AddComponent<GUI_CheckBox>();
        box.page = page;
        box.boxIndex = index;
        box.checkObj = tick.GetComponent<GUITexture>();
        MASC_Page.CheckBox c = new MASC_Page.CheckBox();
        c.box = box;
        c.representedValue = value;
        return c;
    }

    static GUI_Button Button(string name, string label, MASC_Page page, int index, float y)
    {
        GameObject go = PageControl(name, page, y);
        GUI_Button b = go.AddComponent<GUI_Button>();
        b.page = page;
        b.buttonIndex = index;
        b.buttonName = label;
        b.normal = Blank(32, 32);
        b.highlight = Blank(32, 32);
        b.buttonObj = go.GetComponent<GUITexture>();
        b.text = PageText(name + "Label", page, y);
        b.text.transform.localPosition = new Vector3(0.15f, y, 2);
        return b;
    }

    /// <summary>
    /// The tools room: the room camera shows the name of the click mask under the mouse (the
    /// cupboard, layer 11, white all over), and the switch on the wall reloads the screenplay.
    /// </summary>
    static void BuildToolsRoom(Camera cam, GameObject threeD)
    {
        GameObject maskName = GuiText("MaskName", 0.5f, 0.9f);
        cam.gameObject.AddComponent<DetectKlickMasks>().gui = maskName;

        GameObject cupboard = building.Find(go => go.name == "Cupboard");
        cupboard.layer = 11;
        Texture2D white = Blank(16, 16);
        for (int i = 0; i < white.pixels.Length; i++)
        {
            white.pixels[i] = Color.white;
        }
        cupboard.GetComponent<Renderer>().material.mainTexture = white;

        GameObject reload = Make("ReloadSwitch", threeD, true);
        reload.transform.position = new Vector3(3, 2.5f, 0);
        reload.AddComponent<BoxCollider>();
        reload.AddComponent<MeshRenderer>();
        reload.AddComponent<UpdateScreenPlay>();
    }
}
