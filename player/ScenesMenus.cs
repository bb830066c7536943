using UnityEngine;

/// <summary>
/// The menus' objects: the in-game menu and pause buttons, the option controls of the main menu's
/// and the game's options panels, the language buttons and the localized graphics, the chapter
/// buttons, and the scripted button menu (EasyMenu).
/// </summary>
public static partial class Scenes
{
    // ------------------------------------------------------------------------------------------
    // Interface scene

    /// <summary>
    /// The multi-function button: the finger goes down on it and slides onto one of its four
    /// option buttons (menu, inventory, loupes, diary). It is part of the interface, which shows
    /// and hides it.
    /// </summary>
    static void MultiFunctionButton(GameObject overallInterface)
    {
        GameObject button = GuiTexture("MultiFunctionButton", 0.1f, 0.75f, new Rect(-32, -32, 64, 64), overallInterface, true);
        ParentTouchButton parent = button.AddComponent<ParentTouchButton>();
        MFAB_StandardOptions.Action[] actions = (MFAB_StandardOptions.Action[])System.Enum.GetValues(typeof(MFAB_StandardOptions.Action));
        parent.childButtons = new TouchButton[actions.Length];
        for (int i = 0; i < actions.Length; i++)
        {
            GameObject child = GuiTexture("MFAB" + actions[i], 0.2f + 0.08f * i, 0.75f, new Rect(-24, -24, 48, 48), overallInterface, true);
            MFAB_StandardOptions option = child.AddComponent<MFAB_StandardOptions>();
            option.action = actions[i];
            parent.childButtons[i] = option;
        }
    }

    /// <summary>
    /// The pause and play buttons, the menu button of each interface layout, the continue and
    /// options buttons of the in-game load/save panel, the two options panels (the 3D one holds
    /// the localized backdrop, the GUI one the controls; their localized objects stay for the
    /// whole game, as the panels do) and the EasyMenu.
    /// </summary>
    static void BuildInGameMenus(GameObject pauseButton, GameObject playButton, GameObject loadSave, GameObject options, GameObject optionsGui, InterfaceManager im)
    {
        pauseButton.AddComponent<GUI_PauseButton>();
        playButton.AddComponent<GUI_PlayButton>();
        MultiFunctionButton(im.overallInterface);

        foreach (InterfaceManager.InterfaceData set in im.interfaces)
        {
            if (set.menuButton.GetComponent<GUI_MenuButton>() == null)
            {
                set.menuButton.AddComponent<GUI_MenuButton>();
            }
        }

        // Buttons of the load/save panel: 3D planes the scene camera sees once the panel stands
        // in front of it.
        GameObject saveLocationRequester = Make("MenuSaveLocationRequester", loadSave, false);
        PanelButton("ContinueButton", loadSave, -40).AddComponent<GUI_ContinueButton>().saveLocationRequester = saveLocationRequester;
        PanelButton("OptionsButton", loadSave, 0).AddComponent<GUI_OptionsButton>();
        PanelButton("SleepCheckButton", loadSave, 40).AddComponent<GUI_SleepCheck>();

        MenuOptionsPanel panel = options.GetComponent<MenuOptionsPanel>();
        panel.loadProperties = false;
        GameObject plane = Make("OptionsPlane", options, true);
        plane.transform.localPosition = Vector3.zero;
        plane.AddComponent<MeshRenderer>();
        LocaGraphic planeGraphic = plane.AddComponent<LocaGraphic>();
        planeGraphic.graphicName = "Options";
        planeGraphic.permanent = true;
        panel.plane = plane;
        GameObject sprite = Make("OptionsSprite", options, true);
        sprite.transform.localPosition = Vector3.zero;
        sprite.AddComponent<SpriteRenderer>();
        LocaSprite spriteGraphic = sprite.AddComponent<LocaSprite>();
        spriteGraphic.graphicName = "Options";
        spriteGraphic.permanent = true;

        OptionControls(optionsGui, "");
        GameObject title = PanelGui("OptionsTitle", optionsGui, 0.5f, 0.9f, new Rect(-128, -32, 256, 64));
        LocaGUI titleGraphic = title.AddComponent<LocaGUI>();
        titleGraphic.graphicName = "Options";
        titleGraphic.permanent = true;
        GameObject toLoad = PanelGui("ToLoadButton", optionsGui, 0.02f, 0.1f, new Rect(0, 0, 64, 64));
        toLoad.AddComponent<GUI_Button_Feedback>();
        LocaGUIButton locaButton = toLoad.AddComponent<LocaGUIButton>();
        locaButton.graphicName = "Back";
        locaButton.graphicNameClicked = "BackClicked";
        locaButton.permanent = true;
        GUI_ToLoadButton toLoadButton = toLoad.AddComponent<GUI_ToLoadButton>();
        toLoadButton.requester = PanelGui("LanguageRequester", optionsGui, 0.5f, 0.5f, new Rect(-200, -100, 400, 200));
        toLoadButton.requester.SetActive(false);
        toLoadButton.blackPlane = PanelGui("LanguageBlackPlane", optionsGui, 0, 0, new Rect(0, 0, 1024, 768));
        toLoadButton.blackPlane.SetActive(false);
        RequesterBackButton("RequestBackButton", toLoadButton.requester, toLoadButton.blackPlane);

        GameObject easyMenu = Make("EasyMenu");
        easyMenu.AddComponent<NoDestroy>();
        easyMenu.AddComponent<EasyMenu.Menu>().buttonPrefab = EasyMenuButton();
    }

    /// <summary>
    /// A button plane of a 3D menu panel, in a row above its centre, where the room's floor does
    /// not cover it.
    /// </summary>
    static GameObject PanelButton(string name, GameObject panel, float x)
    {
        GameObject go = Make(name, panel, true);
        go.transform.localPosition = new Vector3(x, 40, 0);
        go.transform.localScale = new Vector3(30, 15, 1);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// A GUI texture of a menu panel, at (x, y) of the screen while the panel stands at the
    /// origin.
    /// </summary>
    static GameObject PanelGui(string name, GameObject panel, float x, float y, Rect inset)
    {
        GameObject go = GuiTexture(name, x, y, inset, panel, true);
        go.transform.localPosition = new Vector3(x, y, 1);
        return go;
    }

    /// <summary>
    /// The EasyMenu button prefab: a caption that takes the click.
    /// </summary>
    static GameObject EasyMenuButton()
    {
        GameObject button = new GameObject();
        button.name = "EasyMenuButton";
        Host.RegisterPrefab("EasyMenu/EasyMenuButton", button);
        button.layer = uiLayer;
        GUIText text = button.AddComponent<GUIText>();
        text.fontSize = 20;
        button.AddComponent<EasyMenu_Button>();
        return button;
    }

    /// <summary>
    /// The controls of an options panel: music and sound bars with their step buttons and masks,
    /// the check boxes of shadows, subtitles, sleep, help and anti-aliasing, and the text and
    /// speech language buttons with their flags.
    /// </summary>
    static void OptionControls(GameObject panel, string prefix)
    {
        MenuOptionsPanel p = panel.GetComponent<MenuOptionsPanel>();
        p.musicBar = VolumeBar(panel, prefix + "Music", 0, 0.8f);
        p.soundBar = VolumeBar(panel, prefix + "Sound", 1, 0.7f);
        p.shadow = CheckBox(panel, prefix + "Shadow", 0, 0.6f);
        p.subtitles = CheckBox(panel, prefix + "Subtitles", 1, 0.52f);
        p.activateSleep = CheckBox(panel, prefix + "Sleep", 2, 0.44f);
        p.gameHelp = CheckBox(panel, prefix + "Help", 3, 0.36f);
        p.antialiasing = CheckBox(panel, prefix + "Antialiasing", 4, 0.28f);
        p.textButton = LanguageButton(panel, prefix + "TextLanguage", false, 0.6f);
        p.speechButton = LanguageButton(panel, prefix + "SpeechLanguage", true, 0.5f);
    }

    /// <summary>
    /// A volume bar of five segments between its down and up buttons (option index 0 music, 1
    /// sound), with the mask that slides over it.
    /// </summary>
    static GameObject VolumeBar(GameObject panel, string name, int option, float y)
    {
        GameObject bar = Make(name + "Bar", panel, true);
        bar.transform.localPosition = Vector3.zero;
        GUI_Bar b = bar.AddComponent<GUI_Bar>();
        b.optionIndex = option;
        b.visualization = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            b.visualization[i] = PanelGui(name + "Segment" + i, bar, 0.4f + i * 0.05f, y, new Rect(0, -8, 16, 16));
        }
        GameObject mask = PanelGui(name + "Mask", panel, 0.4f, y, new Rect(0, -10, 120, 20));
        mask.layer = 2;
        GUI_BarMask m = mask.AddComponent<GUI_BarMask>();
        m.optionIndex = option;
        m.step = 0.05f;
        GUI_M_BarButton down = PanelGui(name + "Down", panel, 0.3f, y, new Rect(0, -16, 32, 32)).AddComponent<GUI_M_BarButton>();
        down.optionIndex = option * 2;
        down.mask = bar;
        GUI_M_BarButton up = PanelGui(name + "Up", panel, 0.7f, y, new Rect(0, -16, 32, 32)).AddComponent<GUI_M_BarButton>();
        up.optionIndex = option * 2 + 1;
        up.mask = bar;
        return bar;
    }

    /// <summary>
    /// A check box with its check symbol beside it.
    /// </summary>
    static GameObject CheckBox(GameObject panel, string name, int option, float y)
    {
        GameObject box = PanelGui(name + "Box", panel, 0.3f, y, new Rect(0, -16, 32, 32));
        GUI_CheckBoxButton c = box.AddComponent<GUI_CheckBoxButton>();
        c.optionIndex = option;
        c.checkSymbol = PanelGui(name + "Check", panel, 0.35f, y, new Rect(0, -16, 32, 32));
        return box;
    }

    /// <summary>
    /// A language button and the flag it shows: text languages German and English; speech
    /// languages German, English, French and a fourth not available, or none.
    /// </summary>
    static GameObject LanguageButton(GameObject panel, string name, bool speech, float y)
    {
        GameObject button = PanelGui(name, panel, 0.6f, y, new Rect(0, -16, 64, 32));
        GameObject flag = Make(name + "Flag", button, true);
        flag.transform.localPosition = Vector3.zero;
        flag.AddComponent<MeshRenderer>();
        GUI_LocaTestButton l = button.AddComponent<GUI_LocaTestButton>();
        l.speech = speech;
        l.visualization = flag;
        int count = speech ? 4 : 2;
        l.speechLanguages = 4;
        l.textLanguages = 2;
        l.noLanguagePossible = speech;
        l.languageTexture = new Texture2D[count];
        l.languageNotReadyTexture = new Texture2D[count];
        for (int i = 0; i < count; i++)
        {
            l.languageTexture[i] = Blank(64, 32);
            l.languageNotReadyTexture[i] = Blank(64, 32);
        }
        l.noLanguageTexture = Blank(64, 32);
        return button;
    }

    // ------------------------------------------------------------------------------------------
    // Main menu

    /// <summary>
    /// The chapter buttons that progress entries 1 to 4 unlock.
    /// </summary>
    static GameObject[] ChapterButtons(GameObject buttons)
    {
        GameObject[] chapters = new GameObject[4];
        for (int i = 0; i < chapters.Length; i++)
        {
            chapters[i] = GuiTexture("ChapterButton" + (i + 1), 0.2f + i * 0.2f, 0.5f, new Rect(-60, -20, 120, 40), buttons, false);
        }
        return chapters;
    }

    /// <summary>
    /// The controls of the main menu's options panel, and the language requester its back button
    /// shows, with its close button.
    /// </summary>
    static void BuildMenuOptions(GameObject options, GameObject backButton)
    {
        OptionControls(options, "M");
        GUI_M_BackButton back = backButton.GetComponent<GUI_M_BackButton>();
        back.requester = PanelGui("MLanguageRequester", options, 0.5f, 0.5f, new Rect(-200, -100, 400, 200));
        back.requester.SetActive(false);
        back.blackPlane = PanelGui("MLanguageBlackPlane", options, 0, 0, new Rect(0, 0, 1024, 768));
        back.blackPlane.SetActive(false);
        RequesterBackButton("MRequestBackButton", back.requester, back.blackPlane);
    }

    /// <summary>
    /// The close button of a language requester, in its lower part and in front of it and its
    /// black plane: it hides them both.
    /// </summary>
    static void RequesterBackButton(string name, GameObject requester, GameObject plane)
    {
        GameObject button = GuiTexture(name, 0, 0, new Rect(-50, -90, 100, 40), requester, true);
        button.transform.localPosition = new Vector3(0, 0, 1);
        RequestBackButton back = button.AddComponent<RequestBackButton>();
        back.requester = requester;
        back.plane = plane;
    }
}
