/*
 * Builds every scene the host loads: Load picks the interface, the main menu or a room, and each
 * builder creates its objects through Make and ends with Finish. Make appends each object to the
 * shared building list and holds root objects out of the scene, so every builder must call Finish
 * last and must not run inside another builder's run. Finish first puts all built objects in the
 * scene, then wakes their behaviours in creation order. This lets a builder set every field,
 * including fields that point at objects created later, before any Awake runs. Room objects are
 * read from the screenplay tables Data.aObj and Data.aDirectory. The hero prefab is created
 * outside this list, so Finish never wakes it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The scenes, as Unity would load them from scene files: each builder creates the objects a
/// scene holds that the game's code looks up or reads, with their fields set as the scene sets
/// them. Objects are held out of the scene while they are built and woken together at the end, so
/// every field is set before Awake runs, as in a loaded scene.
/// </summary>
public static partial class Scenes
{
    /// <summary>Objects of the scene being built, in the order they wake up.</summary>
    static List<GameObject> building = new List<GameObject>();

    /// <summary>Layers the game uses by number.</summary>
    public const int uiLayer = 5;
    /// <summary>
    /// Room hotspots are put on this layer. MainGameScript's clickLayerMask in BuildInterface
    /// includes bit 10 (1024), so clicks can hit them.
    /// </summary>
    public const int hotspotLayer = 10;

    /// <summary>
    /// Host.sceneLoader: the interface scene, the main menu, or a room named by a scene row.
    /// </summary>
    public static void Load(string name)
    {
        // Names are compared with the two scene names in Data.gameData. Any other name, even one
        // with no scene row, is built as a room.
        if (name == Data.gameData.gameInitializeScene)
        {
            BuildInterface();
        }
        else if (name == Data.gameData.mainMenuScene)
        {
            BuildMainMenu();
        }
        else
        {
            BuildRoom(name);
        }
    }

    /// <summary>
    /// The short form makes an active root object.
    /// </summary>
    static GameObject Make(string name)
    {
        return Make(name, null, true);
    }

    /// <summary>
    /// The active flag is set before anything is added, so an object made switched off never has
    /// its scripts woken by Finish until something switches it on.
    /// </summary>
    static GameObject Make(string name, GameObject parent, bool active)
    {
        GameObject go = new GameObject();
        go.name = name;
        go.active = active;
        // Only roots are flagged as assets. A child sits under its root and enters the scene when
        // that root's flag is cleared.
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        else
        {
            // Held out of the scene, as an asset is, until the whole scene is there.
            go.isAsset = true;
        }
        // The list order is the wake order in Finish. A parent made before its children wakes
        // before them.
        building.Add(go);
        return go;
    }

    /// <summary>
    /// Puts the built objects in the scene, then wakes (Awake, OnEnable) the scripts of the active
    /// ones in creation order, as Unity does once a scene file is read. An Awake may switch other
    /// objects on or off before their turn.
    /// </summary>
    static void Finish()
    {
        // All flags are cleared before the first wake. When an early object's Awake looks for
        // another object of the same scene, the ones created after it are already there.
        foreach (GameObject go in building)
        {
            go.isAsset = false;
        }
        foreach (GameObject go in building)
        {
            // The loop runs over a copy because an Awake may add components to its own object.
            // Components added that way are not in the copy and are not woken here.
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                // These checks run at each component's turn, not up front. An object switched off
                // or destroyed by an earlier Awake is skipped, one switched on is woken, and a
                // behaviour already woken is not woken twice.
                if (b != null && !b.awoken && !b.destroyed && go.activeInHierarchy)
                {
                    Host.Wake(b);
                }
            }
            // A root that starts switched off never runs NoDestroy.Start, yet the scene keeps it.
            if (!go.activeSelf && go.GetComponent<NoDestroy>() != null)
            {
                Object.DontDestroyOnLoad(go);
            }
        }
        // Clearing the list lets the next builder start empty. The woken objects stay in the
        // scene.
        building.Clear();
    }

    /// <summary>
    /// The short form makes an active root texture.
    /// </summary>
    static GameObject GuiTexture(string name, float x, float y, Rect inset)
    {
        return GuiTexture(name, x, y, inset, null, true);
    }

    /// <summary>
    /// x and y are screen fractions from 0 to 1, as legacy GUI elements place themselves. The pixel
    /// inset gives the size and offset in pixels.
    /// </summary>
    static GameObject GuiTexture(string name, float x, float y, Rect inset, GameObject parent, bool active)
    {
        GameObject go = Make(name, parent, active);
        go.layer = uiLayer;
        // A z of 1 puts textures behind the texts at z 2 and the mouse cursor at z 6, since GUI
        // elements draw in order of their z.
        go.transform.position = new Vector3(x, y, 1);
        // With a zero scale, the element's size comes from the pixel inset alone.
        go.transform.localScale = new Vector3(0, 0, 1);
        GUITexture t = go.AddComponent<GUITexture>();
        t.pixelInset = inset;
        // The texture matches the inset size. An inset of 1024 by 100 gives a texture of 1024 by
        // 100.
        t.texture = Blank((int)inset.width, (int)inset.height);
        return go;
    }

    /// <summary>
    /// The blank placeholder texture a GUI element shows.
    /// </summary>
    static Texture2D Blank(int width, int height)
    {
        // Each size is raised to at least 1, because a texture needs positive dimensions. For
        // example, Blank(0, 40) gives 1 by 40, and a negative width also becomes 1.
        return new Texture2D(System.Math.Max(width, 1), System.Math.Max(height, 1), TextureFormat.RGB24, false);
    }

    /// <summary>
    /// A GUI_ScaleAndPosition_Advanced laid out at its position with a fixed pixel size.
    /// </summary>
    static void Scaled(GameObject go, float width, float height)
    {
        // The position block is left at its defaults. Only the size is fixed, in pixels.
        GUI_ScaleAndPosition_Advanced s = go.AddComponent<GUI_ScaleAndPosition_Advanced>();
        s.position = new GUIText_ScaleAndPosition.Position();
        s.size = new GUIText_ScaleAndPosition.Size();
        s.size.widthStyle = GUIText_ScaleAndPosition.Size.WidthStyle.PixelWidth;
        s.size.widthValue = width;
        s.size.heightStyle = GUIText_ScaleAndPosition.Size.HeightStyle.PixelHeight;
        s.size.heightValue = height;
    }

    static GameObject GuiText(string name, float x, float y)
    {
        return GuiText(name, x, y, null, true);
    }

    static GameObject GuiText(string name, float x, float y, GameObject parent, bool active)
    {
        GameObject go = Make(name, parent, active);
        go.layer = uiLayer;
        // A z of 2 draws texts in front of the textures built at z 1.
        go.transform.position = new Vector3(x, y, 2);
        GUIText t = go.AddComponent<GUIText>();
        // Texts start empty. Game.PrintTexts prints nothing for an empty text, so nothing shows
        // until the game sets one.
        t.text = "";
        t.fontSize = 20;
        return go;
    }

    /// <summary>
    /// A camera is a root made through Make, so it is held out and woken with the rest of the
    /// scene.
    /// </summary>
    static Camera MakeCamera(string name, Vector3 position, int cullingMask)
    {
        GameObject go = Make(name);
        go.transform.position = position;
        Camera cam = go.AddComponent<Camera>();
        // The mask has one bit per layer. The interface camera uses 1 << 5 = 32 and draws only the
        // UI layer. The menu and room cameras use the complement and draw every other layer.
        cam.cullingMask = cullingMask;
        return cam;
    }

    // ------------------------------------------------------------------------------------------
    // First scene

    /// <summary>
    /// The first scene: the Loading object with its spinning indicator, and the language
    /// manager.
    /// </summary>
    public static void BuildLoading()
    {
        // Loading is created first, so Finish wakes it before the intro plane and the language
        // manager.
        GameObject loading = Make("Loading");
        loading.AddComponent<MeshRenderer>();
        loading.AddComponent<Loading>();

        GameObject intro = Make("PlaneIntro");
        intro.AddComponent<MeshRenderer>();

        GameObject loca = Make("LocaManager");
        loca.AddComponent<NoDestroy>();
        // The language manager gets NoDestroy, like the interface roots that are kept across scene
        // loads. The other two objects here do not.
        LocaManagerEdit lm = loca.AddComponent<LocaManagerEdit>();
        // Each entry pairs a language with the folder name under which its files are looked up.
        lm.languages = new LocaManagerEdit.LanguagePath[]
        {
            Language(LocaManagerEdit.Language.German, "ge"),
            Language(LocaManagerEdit.Language.English, "en"),
            Language(LocaManagerEdit.Language.French, "fr"),
        };
        // There are three content kinds, each defaulting to German.
        lm.locaContent = new LocaManagerEdit.Content[]
        {
            Content("text", LocaManagerEdit.Language.German),
            Content("speech", LocaManagerEdit.Language.German),
            Content("graphic", LocaManagerEdit.Language.German),
        };

        // The scene is woken here. Game.Start then runs two seconds of frames so the boot can
        // reach the main menu.
        Finish();
    }

    static LocaManagerEdit.LanguagePath Language(LocaManagerEdit.Language language, string dir)
    {
        LocaManagerEdit.LanguagePath l = new LocaManagerEdit.LanguagePath();
        l.language = language;
        l.directoryPath = dir;
        return l;
    }

    static LocaManagerEdit.Content Content(string name, LocaManagerEdit.Language language)
    {
        LocaManagerEdit.Content c = new LocaManagerEdit.Content();
        c.name = name;
        c.defaultLanguage = language;
        return c;
    }

    // ------------------------------------------------------------------------------------------
    // Interface scene (GMData.gameInitializeScene)

    /// <summary>
    /// Main with MainGameScript and everything its fields and the Find calls of the interface
    /// name. Each root is kept across scene loads by NoDestroy, as the scene's objects are.
    /// </summary>
    public static void BuildInterface()
    {
        // Main first: its Start sets Data.MGS, which the other Starts read.
        GameObject main = Make("Main");
        // Main carries MainGameScript, TextureLibrary, SpeakerColors and InputManager together.
        // Their wake order follows this order of adding.
        main.AddComponent<NoDestroy>();
        MainGameScript mgs = main.AddComponent<MainGameScript>();
        TextureLibrary lib = main.AddComponent<TextureLibrary>();
        SpeakerColors speakers = main.AddComponent<SpeakerColors>();
        // These three arrays match by index: entry 0 links display name "", speaker "hero" and
        // scene object "Hero".
        speakers.displayNames = new string[] { "" };
        speakers.speaker = new string[] { "hero" };
        speakers.speakerUnityName = new string[] { "Hero" };
        main.AddComponent<InputManager>();

        // The camera sits at z -100 and draws only layer 5, where GuiTexture and GuiText put their
        // elements.
        Camera interfaceCam = MakeCamera("Interface_Camera", new Vector3(0, 0, -100), 1 << uiLayer);
        // A depth of 10 renders this camera after cameras of lower depth, so the interface draws
        // over the room.
        interfaceCam.depth = 10;
        // GUILayer makes this camera draw the GUITexture and GUIText elements.
        interfaceCam.gameObject.AddComponent<GUILayer>();
        interfaceCam.gameObject.AddComponent<NoDestroy>();

        GameObject blackCam = Make("BlackCam");
        blackCam.AddComponent<NoDestroy>();

        GameObject sound = Make("Sound");
        sound.AddComponent<NoDestroy>();
        AudioSource audio = sound.AddComponent<AudioSource>();

        // Texts and panels of the dialog line and the tooltip.
        GameObject textPanel = GuiTexture("GUI-TextPanel", 0, 0, new Rect(0, 0, 1024, 100));
        // The text's backdrop takes no clicks: the interface buttons beneath it stay usable.
        textPanel.layer = 2;
        textPanel.AddComponent<NoDestroy>();
        GameObject text = GuiText("GUI-Text", 0.5f, 0.065f);
        text.AddComponent<NoDestroy>();
        // The name panel and its text start switched off. Game.PrintTexts reports NameText as
        // empty until it is switched on.
        GameObject namePanel = GuiTexture("NamePanel", 0.5f, 0.15f, new Rect(-100, 0, 200, 30), null, false);
        namePanel.AddComponent<NoDestroy>();
        GameObject nameText = GuiText("NameText", 0.5f, 0.16f, null, false);
        nameText.AddComponent<NoDestroy>();
        GameObject blendText = GuiText("BlendText", 0.5f, 0.5f);
        blendText.AddComponent<NoDestroy>();

        // At y 0.95 the tooltip bar sits near the top of the screen. Scaled then fixes it at 1024
        // by 40 pixels.
        GameObject tooltipPanel = GuiTexture("TooltipPanel", 0, 0.95f, new Rect(0, 0, 1024, 40));
        tooltipPanel.AddComponent<NoDestroy>();
        Scaled(tooltipPanel, 1024, 40);
        GameObject tooltipText = GuiText("TooltipText", 0.5f, 0.95f);
        tooltipText.AddComponent<NoDestroy>();
        // A y of -30 screen heights puts the three tooltip pieces far below the screen.
        // Game.ShowScreen's on-screen test leaves them out.
        GameObject bgLeft = GuiTexture("TooltipLeft", 0.5f, -30, new Rect(0, 0, 16, 32));
        bgLeft.AddComponent<NoDestroy>();
        GameObject bgMiddle = GuiTexture("TooltipMiddle", 0.5f, -30, new Rect(0, 0, 16, 32));
        bgMiddle.AddComponent<NoDestroy>();
        GameObject bgRight = GuiTexture("TooltipRight", 0.5f, -30, new Rect(0, 0, 16, 32));
        bgRight.AddComponent<NoDestroy>();

        GameObject autoSavePanel = GuiTexture("AutoSavePanel", 0.9f, 0.9f, new Rect(0, 0, 64, 64));
        autoSavePanel.AddComponent<NoDestroy>();
        BuildLoadingBar();

        // The cursor follows the mouse, so it sits on the Ignore Raycast layer and never takes a
        // click.
        GameObject cursorMouse = GuiTexture("CursorMouse", -10, -10, new Rect(0, -32, 32, 32));
        cursorMouse.layer = 2;
        // The position is set again because GuiTexture gave z 1. A z of 6 draws the cursor in
        // front of every other GUI element built here.
        cursorMouse.transform.position = new Vector3(-10, -10, 6);
        cursorMouse.AddComponent<NoDestroy>();
        GameObject cursorTouch = GuiTexture("CursorTouch", -10, -10, new Rect(-32, -32, 64, 64), null, false);
        cursorTouch.layer = 2;
        cursorTouch.AddComponent<NoDestroy>();

        // At y -10 the touch feedback starts off screen.
        GameObject touchFeedback = GuiTexture("TouchFeedback", 0, -10, new Rect(-32, -32, 64, 64));
        touchFeedback.layer = 2;
        touchFeedback.AddComponent<NoDestroy>();
        touchFeedback.AddComponent<GUI_Texture_Animation>();

        // The first pair sits 10000 screen heights below the screen. The second and third pairs
        // are on screen but start switched off.
        GameObject left1 = GuiTexture("LeftTouchClickButton", 0, -10000, new Rect(-64, 0, 64, 64));
        GameObject right1 = GuiTexture("RightTouchClickButton", 0, -10000, new Rect(0, 0, 64, 64));
        GameObject left2 = GuiTexture("LeftTouchClickButton2", 0.05f, 0.5f, new Rect(0, 0, 64, 64), null, false);
        GameObject right2 = GuiTexture("RightTouchClickButton2", 0.95f, 0.5f, new Rect(-64, 0, 64, 64), null, false);
        GameObject left3 = GuiTexture("LeftTouchClickButton3", 0.4f, 0.95f, new Rect(0, 0, 64, 32), null, false);
        GameObject right3 = GuiTexture("RightTouchClickButton3", 0.6f, 0.95f, new Rect(0, 0, 64, 32), null, false);
        foreach (GameObject b in new GameObject[] { left1, right1, left2, right2, left3, right3 })
        {
            b.AddComponent<NoDestroy>();
        }

        GameObject pauseButton = GuiTexture("PauseButton", 0.95f, 0.95f, new Rect(-32, -32, 32, 32), null, false);
        pauseButton.AddComponent<NoDestroy>();
        GameObject playButton = GuiTexture("PlayButton", 0.95f, 0.95f, new Rect(-32, -32, 32, 32), null, false);
        playButton.AddComponent<NoDestroy>();

        GameObject fadePlane = Make("SceneFadePlane");
        fadePlane.AddComponent<NoDestroy>();
        fadePlane.AddComponent<MeshRenderer>();
        Animation fade = fadePlane.AddComponent<Animation>();
        // Each fade clip lasts 0.5 s. Only its name and length are kept.
        fade.AddClip(Clip("SceneFadeIn", 0.5f), "SceneFadeIn");
        fade.AddClip(Clip("SceneFadeOut", 0.5f), "SceneFadeOut");
        // SceneFadeScript is added after the Animation on the same object, so the Animation
        // already exists when the script wakes.
        fadePlane.AddComponent<SceneFadeScript>();

        GameObject interfacePanel = Make("InterfacePanel");
        interfacePanel.AddComponent<NoDestroy>();
        GameObject sidePlanes = Make("InterfaceSidePlanes");
        sidePlanes.AddComponent<NoDestroy>();

        // Dialog options bar.
        GameObject dialog = Make("DialogSystem");
        dialog.AddComponent<NoDestroy>();
        // The panel is an active child. The slot and icon objects are switched-off children that
        // DialogSystem holds as templates.
        GameObject dialogPanel = GuiTexture("DialogPanel", 0, 0, new Rect(0, 0, 1024, 96), dialog, true);
        GameObject dialogSlot = GuiTexture("!DialogSlot", 0, 0, new Rect(0, 0, 96, 96), dialog, false);
        GameObject dialogIcon = GuiTexture("!DialogIcon", 0, 0, new Rect(0, 0, 80, 80), dialog, false);
        DialogSystem ds = dialog.AddComponent<DialogSystem>();
        ds.panel = dialogPanel;
        ds.preSlotInv = dialogSlot;
        ds.preIconInv = dialogIcon;
        DialogOptions(ds);

        // Inventory bar and the script interpreter.
        GameObject panelInventory = Make("PanelInventory");
        panelInventory.AddComponent<NoDestroy>();
        GameObject invPanel = GuiTexture("InvPanel", 0, 0, new Rect(0, 0, 1024, 96), panelInventory, true);
        GameObject invSlot = GuiTexture("InvSlot", 0, 0, new Rect(0, 0, 96, 96), panelInventory, false);
        GameObject invIcon = GuiTexture("InvIcon", 0, 0, new Rect(0, 0, 80, 80), panelInventory, false);
        // The add-icon pieces are roots, not inventory children, centred on the screen and
        // switched off.
        GameObject iconAddBG = GuiTexture("IconAddBG", 0.5f, 0.5f, new Rect(-64, -64, 128, 128), null, false);
        GameObject iconAddIcon = GuiTexture("IconAddIcon", 0.5f, 0.5f, new Rect(-48, -48, 96, 96), null, false);
        GameObject iconOnMouse = GuiTexture("IconOnMouse", -10, -10, new Rect(-40, -40, 80, 80));
        // The icon that follows the mouse is on layer 2, like the cursor, so it never takes the
        // click meant for what lies beneath it.
        iconOnMouse.layer = 2;
        GameObject scrollLeft = GuiTexture("ScrollLeft", 0.115f, 0, new Rect(0, 0, 32, 96), panelInventory, false);
        GameObject scrollLeftTwo = GuiTexture("ScrollLeftTwo", 0.08f, 0, new Rect(0, 0, 32, 96), panelInventory, false);
        GameObject scrollRight = GuiTexture("ScrollRight", 0.95f, 0, new Rect(0, 0, 32, 96), panelInventory, false);
        GameObject scrollRightTwo = GuiTexture("ScrollRightTwo", 0.95f, 0, new Rect(0, 0, 32, 96), panelInventory, false);
        // All four scroll buttons start switched off as children of the inventory. Each gets the
        // same scroll script.
        foreach (GameObject b in new GameObject[] { scrollLeft, scrollLeftTwo, scrollRight, scrollRightTwo })
        {
            b.AddComponent<GUI_ScrollButton_Functions>();
        }
        foreach (GameObject b in new GameObject[] { iconAddBG, iconAddIcon, iconOnMouse })
        {
            b.AddComponent<NoDestroy>();
        }
        Inventory inventory = panelInventory.AddComponent<Inventory>();
        inventory.invPanel = invPanel;
        inventory.preSlotInv = invSlot;
        inventory.preIconInv = invIcon;
        inventory.iconAddBG = iconAddBG;
        inventory.iconAddIcon = iconAddIcon;
        inventory.iconOnMouse = iconOnMouse;
        inventory.btnScrollLeft = scrollLeft;
        inventory.btnScrollLeftTwo = scrollLeftTwo;
        inventory.btnScrollRight = scrollRight;
        inventory.btnScrollRightTwo = scrollRightTwo;
        SwitchButtons(panelInventory, inventory);
        // These arrays are empty rather than null, so code that walks them finds no entries.
        inventory.KombiWithPlayerObj = new string[0];
        inventory.KombiWithPlayerObjI = new int[0];
        inventory.addSound = (AudioClip)Resources.Load("Sounds/effects/iconadd");
        inventory.diaryFeedbackIcon = Blank(96, 96);
        inventory.helpFeedbackIcon = Blank(96, 96);
        Interpreter interpreter = panelInventory.AddComponent<Interpreter>();
        SIFunctions_System_ZENRIRIO zenririo = panelInventory.AddComponent<SIFunctions_System_ZENRIRIO>();
        // The address is a file URL into the streaming assets folder, pointing at the German text
        // file.
        zenririo.locaAddress = "file://" + Application.streamingAssetsPath + "/loca_ge.txt";
        // The function library is registered on the interpreter before Finish, so it is already in
        // the list when the interpreter wakes.
        interpreter.permanentFunctionLibrarys.Add(zenririo);
        interpreter.goText = text;
        interpreter.goTextPanel = textPanel;
        interpreter.blendText = blendText;

        // The in-game menu panels, shown by moving them in front of the camera.
        GameObject diary = Make("PanelDiary");
        diary.AddComponent<NoDestroy>();
        BuildDiary(diary);
        BuildHighlights();

        GameObject options = Make("PanelOptions");
        options.AddComponent<NoDestroy>();
        // Both options panels wait at x 20000, away from the camera. One is marked inGame and the
        // other inGameGUI.
        options.transform.position = new Vector3(20000, 0, 300);
        options.AddComponent<MenuOptionsPanel>().inGame = true;
        GameObject optionsGui = Make("PanelOptionsGUI");
        optionsGui.AddComponent<NoDestroy>();
        optionsGui.transform.position = new Vector3(20000, 0, 300);
        optionsGui.AddComponent<MenuOptionsPanel>().inGameGUI = true;

        GameObject loadSave = Make("PanelInGameLoadSave");
        loadSave.AddComponent<NoDestroy>();
        // The in-game load/save panel waits at x 12000, apart from the options panels at 20000.
        loadSave.transform.position = new Vector3(12000, 0, 300);
        MenuLoadSavePanel loadSavePanel = LoadSavePanel(loadSave);

        // The pause menu is a switched-off root with NoDestroy. Finish passes it to
        // DontDestroyOnLoad itself, because its own NoDestroy.Start never runs.
        GameObject pauseMenu = Make("PauseMenu", null, false);
        pauseMenu.AddComponent<NoDestroy>();
        BuildVideo(pauseMenu);

        // The interface buttons that InterfaceManager shows and hides, one set per layout.
        GameObject interfaceObj = Make("InterfaceManager");
        interfaceObj.AddComponent<NoDestroy>();
        // Both containers are children of InterfaceManager. The three layouts below are built
        // under OverallInterface.
        GameObject overall = Make("OverallInterface", interfaceObj, true);
        GameObject ratio = Make("RatioAdjustments", interfaceObj, true);
        InterfaceManager im = interfaceObj.AddComponent<InterfaceManager>();
        im.overallInterface = overall;
        im.ratioAdjustments = ratio;
        // The order here is the order of the interfaces array: BottomSmall, Side, BottomFull.
        im.interfaces = new InterfaceManager.InterfaceData[]
        {
            InterfaceSet("BottomSmall", overall),
            InterfaceSet("Side", overall),
            InterfaceSet("BottomFull", overall),
        };

        GameObject menuLoader = Make("MenuLoader");
        menuLoader.AddComponent<MenuLoader>();

        // Main was made first, but its fields are filled in only now. This works because nothing
        // wakes before Finish, so MainGameScript's Awake still sees every reference set.
        mgs.autoSavePanel = autoSavePanel;
        mgs.tooltipPanel = tooltipPanel;
        mgs.tooltipText = tooltipText;
        mgs.bgLeftGuiTex = bgLeft;
        mgs.bgMiddleGuiTex = bgMiddle;
        mgs.bgRightGuiTex = bgRight;
        mgs.touchFeedbackObject = touchFeedback;
        mgs.LeftTouchClickButton = left1;
        mgs.RightTouchClickButton = right1;
        mgs.LeftTouchClickButton2 = left2;
        mgs.RightTouchClickButton2 = right2;
        mgs.LeftTouchClickButton3 = left3;
        mgs.RightTouchClickButton3 = right3;
        mgs.GuiCursorMouse = cursorMouse;
        mgs.GuiCursorTouch = cursorTouch;
        mgs.mainTextPanel = textPanel;
        mgs.mainText = text;
        mgs.nameText = nameText;
        mgs.namePanel = namePanel;
        mgs.sceneFadePlane = fadePlane;
        mgs.interfacePanel = interfacePanel;
        mgs.interfaceSidePlanes = sidePlanes;
        mgs.inventoryPanel = panelInventory;
        mgs.blackCam = blackCam;
        mgs.audioSource = audio;
        mgs.dialogSystem = dialog;
        mgs.Diary = diary;
        mgs.pauseButton = pauseButton;
        mgs.playButton = playButton;
        mgs.InterfaceCam = interfaceCam;
        // The active camera starts as the interface camera. Game.ScreenPoint reads it to project
        // non-GUI objects to the screen.
        mgs.ActiveCamera = interfaceCam;
        // The two arrays match by index, each with two characters.
        mgs.PlayableCharacters = new string[] { "Hero", "Sidekick" };
        mgs.PCNames = new string[] { "Hero", "Sidekick" };
        mgs.GameProgressArrayLength = 5;
        mgs.TooltipOnTop = true;
        mgs.InventoryPopUpHeight = 20;
        mgs.InventoryActionHeight = 96;
        mgs.TooltipGUI = "";
        // 1 << 15 = 32768 and walkMeshLayer is 1 << 9 = 512. The click mask is 1024 | 524288 =
        // 525312, layers 10 and 19.
        mgs.layer3DObjects = 1 << 15;
        mgs.clickLayerMask = (1 << hotspotLayer) | (1 << 19);
        mgs.walkMeshLayer = 1 << 9;
        mgs.whiteTreshhold = 0.9f;

        // These builders run before Finish, so everything they make joins this scene's wake in
        // creation order.
        BuildInGameMenus(pauseButton, playButton, loadSave, options, optionsGui, im);
        BuildSaveInterface(loadSave);
        PlayInterface(main, mgs, lib, inventory, invIcon, im);
        BuildNativeFunctions();
        BuildDebugTools();

        // One Finish wakes the whole interface scene at once.
        Finish();
    }

    static InterfaceManager.InterfaceData InterfaceSet(string name, GameObject parent)
    {
        // Each layout is its own child of OverallInterface, so InterfaceManager can show or hide
        // one layout by its parent object.
        GameObject set = Make(name, parent, true);
        InterfaceManager.InterfaceData data = new InterfaceManager.InterfaceData();
        data.parentObject = set;
        // The menu, diary, highlight and help buttons form a row at y 0.02, stepping left by 0.07
        // from x 0.95 to 0.74. The help button is not kept in the returned data.
        data.menuButton = GuiTexture(name + "MenuButton", 0.95f, 0.02f, new Rect(-64, 0, 64, 64), set, true);
        data.diaryButton = GuiTexture(name + "DiaryButton", 0.88f, 0.02f, new Rect(-64, 0, 64, 64), set, true);
        data.highlightButton = GuiTexture(name + "HighlightButton", 0.81f, 0.02f, new Rect(-64, 0, 64, 64), set, true);
        data.diaryButton.AddComponent<GUI_DiaryButton>();
        data.highlightButton.AddComponent<GUI_LoupeButton>();
        GuiTexture(name + "HelpButton", 0.74f, 0.02f, new Rect(-64, 0, 64, 64), set, true).AddComponent<GUI_HelpButton>();
        data.showInvButton = GuiTexture(name + "ShowInvButton", 0.02f, 0.02f, new Rect(0, 0, 64, 64), set, true);
        // The close-inventory button shares the show button's spot but starts switched off.
        data.closeInvButton = GuiTexture(name + "CloseInvButton", 0.02f, 0.02f, new Rect(0, 0, 64, 64), set, false);
        data.playerButtons = new GameObject[0];
        data.other = new GameObject[0];
        return data;
    }

    /// <summary>
    /// A load/save panel with its two scroll buttons.
    /// </summary>
    static MenuLoadSavePanel LoadSavePanel(GameObject panel)
    {
        // Placed from the panel, so they go where it goes; the scroll buttons move the list up
        // (+1, to the later slots) and down.
        GameObject down = GuiTexture(panel.name + "ScrollDown", 0.9f, 0.2f, new Rect(0, 0, 32, 32), panel, true);
        // GuiTexture set a world position. Setting the local position instead places the button
        // relative to the panel. With PanelMLoadSave at (12000, 0, 300) and a scale of one, the
        // button ends at (12000.9, 0.2, 301).
        down.transform.localPosition = new Vector3(0.9f, 0.2f, 1);
        down.AddComponent<GUI_Scroll_Load_Button>().direction = 1;
        GameObject up = GuiTexture(panel.name + "ScrollUp", 0.9f, 0.8f, new Rect(0, 0, 32, 32), panel, true);
        up.transform.localPosition = new Vector3(0.9f, 0.8f, 1);
        up.AddComponent<GUI_Scroll_Load_Button>().direction = -1;
        // The slot list container sits at the panel's origin.
        GameObject slots = Make(panel.name + "Slots", panel, true);
        slots.transform.localPosition = Vector3.zero;
        MenuLoadSavePanel p = panel.AddComponent<MenuLoadSavePanel>();
        p.btn_scroll_down = down;
        p.btn_scroll_up = up;
        p.slotScrollPanel = slots;
        return p;
    }

    /// <summary>
    /// The loading bar of the speech bundles: a uGUI canvas whose panel holds the bar and its
    /// text. The bar hides the panel when it wakes and shows it while a bundle loads.
    /// </summary>
    static void BuildLoadingBar()
    {
        GameObject canvas = Make("LoadingBarCanvas");
        canvas.AddComponent<NoDestroy>();
        canvas.AddComponent<RectTransform>();
        GameObject panel = Make("LoadingBarPanel", canvas, true);
        panel.AddComponent<RectTransform>();
        GameObject bar = Make("LoadingBar", panel, true);
        bar.AddComponent<RectTransform>();
        GameObject text = Make("LoadingBarText", panel, true);
        text.AddComponent<RectTransform>();
        // The LoadingBar script holds an Image on its own object and a Text on the sibling object.
        // Both are set before Finish, so they exist when it wakes.
        LoadingBar loadingBar = bar.AddComponent<LoadingBar>();
        loadingBar.bar = bar.AddComponent<UnityEngine.UI.Image>();
        loadingBar.text = text.AddComponent<UnityEngine.UI.Text>();
    }

    /// <summary>
    /// An animation clip of the scene's assets: only its name and length count.
    /// </summary>
    static AnimationClip Clip(string name, float length)
    {
        return new AnimationClip(name, length);
    }

    // ------------------------------------------------------------------------------------------
    // Main menu (GMData.mainMenuScene)

    /// <summary>
    /// The main menu: its camera and SceneInfos (a close-up without inventory or interface), the
    /// start button, the menu buttons and their panels.
    /// </summary>
    public static void BuildMainMenu()
    {
        // ~(1 << 5) sets every bit except 5, so the menu camera draws everything except the
        // interface layer.
        Camera cam = MakeCamera("MenuCamera", new Vector3(0, 0, -10), ~(1 << uiLayer));

        GameObject infos = Make("SceneInfos");
        SceneInfos si = infos.AddComponent<SceneInfos>();
        si.defaultCamSetting = cam;
        // These flags mark the menu as a close-up with no inventory and no interface.
        si.isCloseUp = true;
        si.noInventar = true;
        si.noInterface = true;

        Make("MenuScript").AddComponent<MainMenu>();

        GameObject buttons = Make("MenuButtons");
        GameObject start = GuiTexture("StartButton", 0.5f, 0.6f, new Rect(-100, -20, 200, 40), buttons, true);
        start.AddComponent<StartButton>();

        GameObject cinemaButton = GuiTexture("GUI_M_CinemaButton", 0.5f, 0.4f, new Rect(-100, -20, 200, 40), buttons, true);
        Scaled(cinemaButton, 200, 40);

        // One switched-off back button is shared by every menu button and the credits panel below.
        GameObject backButton = GuiTexture("GUI_M_BackButton", 0, 0, new Rect(0, 0, 64, 64), null, false);

        GameObject cinema = Make("PanelCinema");
        cinema.transform.position = new Vector3(12000, 0, 300);
        CinemaPanel cp = cinema.AddComponent<CinemaPanel>();
        // The cinema panel is given the camera's GameObject, not the Camera component.
        cp.ActiveCamera = cam.gameObject;

        // The cinema's entry: a screenplay-bound button (row "VideoSlot"), placed from the panel.
        GameObject videoSlot = GuiTexture("VideoSlot", 0.5f, 0.5f, new Rect(-100, -60, 200, 120), cinema, true);
        // The local position makes the slot follow the cinema panel, in the same way as the
        // load/save scroll buttons.
        videoSlot.transform.localPosition = new Vector3(0.5f, 0.5f, 1);
        videoSlot.AddComponent<GUI_Button_Functions>();

        GameObject loadSave = Make("PanelMLoadSave");
        loadSave.transform.position = new Vector3(12000, 0, 300);
        LoadSavePanel(loadSave);

        GameObject options = Make("PanelMOptions");
        options.transform.position = new Vector3(20000, 0, 300);
        options.AddComponent<MenuOptionsPanel>();

        GameObject credits = Make("PanelCredits");
        credits.transform.position = new Vector3(12000, 0, 300);
        GameObject creditsPlane = Make("CreditsPlane", credits, true);
        creditsPlane.AddComponent<MeshRenderer>();
        // The credits clip lasts 10 s.
        creditsPlane.AddComponent<Animation>().AddClip(Clip("CreditsAnimation", 10f), "CreditsAnimation");
        CreditsPanel creditsPanel = credits.AddComponent<CreditsPanel>();
        creditsPanel.plane = creditsPlane;
        creditsPanel.backButton = backButton;

        // BuildMoreApps returns its open button. The options and back buttons receive it as
        // MoreGamesBtn.
        GameObject moreGames = BuildMoreApps();

        // Each menu button gets the same pair: the MenuButtons group and the shared back button.
        GUI_M_LoadButton load = GuiTexture("GUI_M_LoadButton", 0.5f, 0.3f, new Rect(-100, -20, 200, 40), buttons, true).AddComponent<GUI_M_LoadButton>();
        load.buttons = buttons;
        load.backButton = backButton;
        BuildSaveMenu(loadSave, buttons);
        GUI_M_OptionsButton opt = GuiTexture("GUI_M_OptionsButton", 0.5f, 0.2f, new Rect(-100, -20, 200, 40), buttons, true).AddComponent<GUI_M_OptionsButton>();
        opt.buttons = buttons;
        opt.backButton = backButton;
        opt.MoreGamesBtn = moreGames;
        GUI_M_CreditsButton cred = GuiTexture("GUI_M_CreditsButton", 0.3f, 0.1f, new Rect(-100, -20, 200, 40), buttons, true).AddComponent<GUI_M_CreditsButton>();
        cred.buttons = buttons;
        cred.backButton = backButton;
        GUI_M_QuitButton quit = GuiTexture("GUI_M_QuitButton", 0.7f, 0.1f, new Rect(-100, -20, 200, 40), buttons, true).AddComponent<GUI_M_QuitButton>();
        quit.buttons = buttons;
        quit.backButton = backButton;
        GUI_M_CinemaButton cin = cinemaButton.AddComponent<GUI_M_CinemaButton>();
        cin.buttons = buttons;
        cin.backButton = backButton;
        GUI_M_BackButton back = backButton.AddComponent<GUI_M_BackButton>();
        back.buttons = buttons;
        back.backButton = backButton;
        back.MoreGamesBtn = moreGames;
        BuildMenuOptions(options, backButton);

        GameObject menu = Make("MainMenuLoader");
        LoadMainMenu lmm = menu.AddComponent<LoadMainMenu>();
        // The chapter buttons are made under the same MenuButtons group that the other buttons
        // use.
        lmm.ButtonsArray = ChapterButtons(buttons);
        lmm.buttons = buttons;
        lmm.backButton = backButton;
        lmm.cinemaPanel = cinema;
        lmm.cinemaButton = cinemaButton;
        lmm.videoSlot = videoSlot;

        Finish();
    }

    /// <summary>
    /// The more-apps canvas of the menu: its panel starts folded away, and its open button, which
    /// the start button hides, shows the flag of the language.
    /// </summary>
    static GameObject BuildMoreApps()
    {
        GameObject canvas = Make("MoreAppsCanvas");
        canvas.AddComponent<RectTransform>();

        GameObject panel = Make("MoreAppsPanel", canvas, true);
        panel.AddComponent<RectTransform>();
        ExpandPanel expand = panel.AddComponent<ExpandPanel>();
        // The away state's rectangle, (1,0) to (2,1), is the large state's (0,0) to (1,1) moved by
        // one along x. Only the away state is marked offAfter.
        expand._expandStates = new ExpandPanel.ExpandState[]
        {
            ExpandState("away", new Vector2(1, 0), new Vector2(2, 1), true),
            ExpandState("large", new Vector2(0, 0), new Vector2(1, 1), false),
        };
        // The panel starts in the away state.
        expand.defaultState = "away";

        GameObject bundleList = Make("MoreAppsBundleList", panel, true);
        bundleList.AddComponent<RectTransform>();
        GameObject appInfo = Make("MoreAppsAppInfo", bundleList, true);
        appInfo.AddComponent<RectTransform>();
        GameObject appBundle = Make("MoreAppsAppBundle", bundleList, true);
        appBundle.AddComponent<RectTransform>();

        GameObject button = Make("MoreAppsButton", canvas, true);
        button.AddComponent<RectTransform>();
        UnityEngine.UI.Image graphic = button.AddComponent<UnityEngine.UI.Image>();

        MoreAppsInterface more = canvas.AddComponent<MoreAppsInterface>();
        more.mainCanvas = canvas;
        more.mainPanel = panel;
        more.mainEPanel = expand;
        more.bundleListPanel = bundleList;
        more.appInfoPrefab = appInfo;
        more.appBundlePrefab = appBundle;
        more.moreAppsButton = button;
        more.moreAppsBtnGraphic = graphic;
        more.objectsToHideWhenOpen = new GameObject[0];
        more.appDatas = new string[0];
        // The two language graphics are blank 64 by 32 sprites made by Flag.
        more.buttonLanguageGraphic = new Sprite[] { Flag(), Flag() };
        ServicesMoreApps(more, canvas, panel, expand, appInfo, appBundle, button);
        return button;
    }

    static ExpandPanel.ExpandState ExpandState(string name, Vector2 min, Vector2 max, bool offAfter)
    {
        ExpandPanel.ExpandState state = new ExpandPanel.ExpandState();
        state.name = name;
        state.Min = min;
        state.Max = max;
        state.offAfter = offAfter;
        return state;
    }

    static Sprite Flag()
    {
        Texture2D t = Blank(64, 32);
        // The sprite covers the whole 64 by 32 texture, with its pivot at the bottom left.
        return Sprite.Create(t, new Rect(0, 0, 64, 32), new Vector2(0, 0));
    }

    // ------------------------------------------------------------------------------------------
    // Rooms

    /// <summary>
    /// A room: SceneInfos with its camera, the default waypoint and the walk plane, and one
    /// object for each screenplay row of the scene, named by column 1, found as Loading.loadStart
    /// finds them: through the directory line from the scene row's column 15 up to the next scene
    /// row.
    /// </summary>
    public static void BuildRoom(string unityScene)
    {
        // The scene row is looked up before any object is made. A result of -1 builds the room
        // without hotspots from the tables.
        int sceneRow = SceneRow(unityScene);

        Camera cam = MakeCamera("Camera", new Vector3(0, 1, -10), ~(1 << uiLayer));
        // The MainCamera tag makes Camera.main return this camera. Game.ScreenPoint falls back to
        // it when MGS has no active camera.
        cam.tag = "MainCamera";

        GameObject threeD = Make("3D");

        GameObject p0 = Make("p0");
        p0.transform.position = new Vector3(0, 0, 0);
        // p1 is two units to the right of the default waypoint p0.
        GameObject p1 = Make("p1");
        p1.transform.position = new Vector3(2, 0, 0);

        GameObject floor = Make("WalkPlane");
        floor.transform.position = new Vector3(0, -0.5f, 5);
        // The collider takes the scale, giving a floor slab 40 by 40 units wide and 0.1 units
        // thick, centred at y -0.5 and z 5.
        floor.transform.localScale = new Vector3(40, 0.1f, 40);
        floor.AddComponent<BoxCollider>();

        GameObject infos = Make("SceneInfos");
        SceneInfos si = infos.AddComponent<SceneInfos>();
        si.defaultCamSetting = cam;
        si.defaultWayPoint = p0;
        si.WalkMeshPlane = floor;
        si.prefabPath = "Prefabs";

        // Hotspots side by side in front of the camera, ten to a line.
        int n = 0;
        if (sceneRow != -1)
        {
            // The walk starts at the directory index stored in column 15 of the scene row.
            // int.Parse throws if that cell is not a number.
            for (int i = int.Parse(Data.aObj[sceneRow, 15]); i < Data.aDirectory.Length; i++)
            {
                int row;
                // The first directory entry that is not a row number ends the list.
                if (!int.TryParse(Data.aDirectory[i], out row))
                {
                    break;
                }
                // The scene's own row may appear in its list. It is skipped rather than built as
                // an object.
                if (row == sceneRow)
                {
                    continue;
                }
                // Reaching another scene row, of type "0", ends this scene's objects.
                if (Data.aObj[row, 0] == "0")
                {
                    break;
                }
                // Type 5 rows are variables, not objects of the scene.
                if (Data.aObj[row, 0] == "5")
                {
                    continue;
                }
                // The hotspot is named by column 1 and made a child of 3D, so it enters the scene
                // with that root.
                GameObject go = Make(Data.aObj[row, 1], threeD, true);
                go.layer = hotspotLayer;
                // Ten hotspots fit on a line, 1.3 units apart. For example, n 0 is placed at (-6,
                // 1, 0), n 9 at (5.7, 1, 0), and n 10 starts the next line at (-6, 2.3, 0).
                go.transform.position = new Vector3(-6 + (n % 10) * 1.3f, 1 + (n / 10) * 1.3f, 0);
                go.AddComponent<BoxCollider>();
                go.AddComponent<SpriteRenderer>();
                n++;
            }
        }
        // The extra builders are chosen by exact Unity scene name. BuildScrollRoom and
        // BuildMinigames run for every room and get the name themselves.
        if (unityScene == "Stage8")
        {
            BuildStage();
        }
        if (unityScene == "Room6")
        {
            BuildWorkshop(sceneRow, si, cam, threeD);
        }
        // This call runs for every room, whatever its name.
        BuildScrollRoom(unityScene, si, cam, threeD);
        if (unityScene == "Views11")
        {
            BuildViews(si, cam, threeD);
        }
        BuildMinigames(unityScene, sceneRow, si, cam);
        if (unityScene == "Cinema13")
        {
            BuildScreeningRoom(threeD);
        }
        if (unityScene == "Services14")
        {
            BuildServices();
        }
        if (unityScene == "Tools15")
        {
            BuildToolsRoom(cam, threeD);
        }

        Finish();
    }

    /// <summary>
    /// The scene row being loaded (Loading.loadStart sets Data.currentSceneIndex first), else the
    /// first scene row with this Unity scene in column 2.
    /// </summary>
    static int SceneRow(string unityScene)
    {
        // Data.aObj is a two-dimensional table with 16 columns, so its element count divided by 16
        // gives the row count. For example, 3200 cells make 200 rows.
        int rows = Data.aObj.Length / 16;
        // The current index is used only when it is in range and its column 2 names this Unity
        // scene. Several scene rows can share one Unity scene, and the loop below would only find
        // the first.
        if (Data.currentSceneIndex >= 0 && Data.currentSceneIndex < rows && Data.aObj[Data.currentSceneIndex, 2] == unityScene)
        {
            return Data.currentSceneIndex;
        }
        // Otherwise the loop scans from the top for the first scene row with this Unity scene.
        for (int i = 0; i < rows; i++)
        {
            // Column 0 holds "0" on scene rows, the same mark that BuildRoom stops at.
            if (Data.aObj[i, 0] == "0" && Data.aObj[i, 2] == unityScene)
            {
                return i;
            }
        }
        // A result of -1 means no scene row names this Unity scene.
        return -1;
    }

    // ------------------------------------------------------------------------------------------
    // Prefabs

    /// <summary>
    /// The player character "PlayerCharacters/Hero": PlayerMovement walks it with its NavMeshAgent
    /// and plays Walk, Run and Idle00 on its Animation.
    /// </summary>
    public static void RegisterPrefabs()
    {
        // The hero is created directly instead of through Make. It never enters the building list,
        // so Finish never wakes it and it is not held out like scene objects.
        GameObject hero = new GameObject();
        hero.name = "Hero";
        // The prefab is registered under this path before its components are added. It is the same
        // object, so the components added below are on it.
        Host.RegisterPrefab("PlayerCharacters/Hero", hero);
        hero.AddComponent<BoxCollider>();
        hero.AddComponent<MeshRenderer>();
        hero.AddComponent<AudioSource>();
        Animation anim = hero.AddComponent<Animation>();
        // All five clips last 1 s. Their names include the idle and speaking clips that
        // SetCharacterAnimations refers to below.
        foreach (string clip in new string[] { "Idle00", "Walk", "Run", "Interact_m_01", "Talk" })
        {
            anim.AddClip(Clip(clip, 1f), clip);
        }
        NavMeshAgent agent = hero.AddComponent<NavMeshAgent>();
        // The agent's speed is 3.5, separate from the walk and run speeds that PlayerMovement is
        // given below.
        agent.speed = 3.5f;
        hero.AddComponent<WalkSoundPlayer>();
        // Both names must match clips added to the Animation above, Idle00 and Talk.
        SetCharacterAnimations sca = hero.AddComponent<SetCharacterAnimations>();
        sca.idleAnimation = "Idle00";
        sca.speakingAnimation = "Talk";
        PlayerMovement pm = hero.AddComponent<PlayerMovement>();
        pm.navAgent = agent;
        // At the scale of the sample rooms (about 14 units across): a walk of up to 5 units walks,
        // a longer one runs; frames that move less than a hundredth of a unit count as blocked,
        // for the first check only once half a unit from the start.
        pm.walkSpeed = 2;
        pm.runSpeed = 5;
        pm.runDistance = 5;
        pm.startTreshold = 0.5f;
        pm.stopTreshold = 0.01f;
        RegisterStagingPrefabs();
    }
}
