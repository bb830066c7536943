using UnityEngine;

/// <summary>
/// Saving and loading: the slots of the two load/save panels (the main menu's load and delete,
/// the game's also save), their requesters, the continue button of the main menu, the way back to
/// the main menu with its save prompt, and the maker of the slot pictures.
/// </summary>
public static partial class Scenes
{
    // ------------------------------------------------------------------------------------------
    // Interface scene

    /// <summary>
    /// The game's load/save panel: the new-slot button, the slot prefabs, the save and delete
    /// requester, the back-to-menu button with its requester, and ScreenShotMaker. Its buttons are
    /// planes the scene camera sees above its middle, where no hotspot or floor is in the way.
    /// </summary>
    static void BuildSaveInterface(GameObject loadSave)
    {
        GameObject shots = Make("ScreenShotMaker");
        shots.AddComponent<NoDestroy>();
        // The picture at the size a slot shows it, not the script's default of 2048 x 1344.
        ScreenShotMaker maker = shots.AddComponent<ScreenShotMaker>();
        maker.resWidth = 256;
        maker.resHeight = 168;

        MenuLoadSavePanel panel = loadSave.GetComponent<MenuLoadSavePanel>();
        GameObject plane = RequestPlane(loadSave);
        GameObject saving = SavePanelButton("SavingMessage", loadSave, 0, 100, -3, false);
        GameObject requester = SaveRequester(loadSave, plane, saving);

        // The message "choose a slot" that the save on quitting shows; the menus may have made it.
        Transform found = loadSave.transform.Find("MenuSaveLocationRequester");
        GameObject location = found != null ? found.gameObject : Make("MenuSaveLocationRequester", loadSave, false);
        location.transform.localPosition = Vector3.zero;
        RequestBackButton locationBack = SavePanelButton("SaveLocationBackButton", location, 110, 90, -2, true).AddComponent<RequestBackButton>();
        locationBack.requester = location;
        locationBack.plane = plane;

        GUI_NewSlotButton newSlot = SavePanelButton("NewSlotButton", loadSave, -110, 62, 0, true).AddComponent<GUI_NewSlotButton>();
        newSlot.savingMessage = saving;
        newSlot.plane = plane;

        panel.saveSlotPrefab = SlotPrefab("SaveSlots/GameSlot", requester, plane, location);
        panel.newSaveGameSlotPrefab = NewSlotPrefab("SaveSlots/GameNewSlot");

        GameObject quitRequester = Make("QuitRequester", loadSave, false);
        quitRequester.transform.localPosition = Vector3.zero;
        GUI_BackToMenuInGame back = SavePanelButton("BackToMenuButton", loadSave, 110, 62, 0, true).AddComponent<GUI_BackToMenuInGame>();
        back.requester = quitRequester;
        back.plane = plane;
        back.savingMessage = saving;
        RequestSaveOnQuit save = SavePanelButton("SaveOnQuitButton", quitRequester, -80, 90, -2, true).AddComponent<RequestSaveOnQuit>();
        save.requester = quitRequester;
        save.plane = plane;
        save.saveLocationRequester = location;
        RequestNoSaveOnQuit noSave = SavePanelButton("NoSaveOnQuitButton", quitRequester, 0, 90, -2, true).AddComponent<RequestNoSaveOnQuit>();
        noSave.requester = quitRequester;
        noSave.plane = plane;
        GUI_CancelBackToMenu cancel = SavePanelButton("CancelBackToMenuButton", quitRequester, 80, 90, -2, true).AddComponent<GUI_CancelBackToMenu>();
        cancel.requester = quitRequester;
        cancel.plane = plane;
    }

    // ------------------------------------------------------------------------------------------
    // Main menu

    /// <summary>
    /// The main menu's load/save panel loads and deletes (no game runs to be saved), and the
    /// continue button starts the auto save.
    /// </summary>
    static void BuildSaveMenu(GameObject loadSave, GameObject buttons)
    {
        MenuLoadSavePanel panel = loadSave.GetComponent<MenuLoadSavePanel>();
        GameObject plane = RequestPlane(loadSave);
        GameObject saving = SavePanelButton("SavingMessage", loadSave, 0, 100, -3, false);
        GameObject requester = SaveRequester(loadSave, plane, saving);
        panel.saveSlotPrefab = SlotPrefab("SaveSlots/MenuSlot", requester, plane, null);
        panel.newSaveGameSlotPrefab = NewSlotPrefab("SaveSlots/MenuNewSlot");

        GuiTexture("GUI_M_AutoSaveButton", 0.5f, 0.7f, new Rect(-100, -20, 200, 40), buttons, true).AddComponent<GUI_M_AutoSaveButton>();
    }

    // ------------------------------------------------------------------------------------------
    // Parts

    /// <summary>
    /// A plane of a load/save panel at (x, y, z) from its middle, 200 units before the camera.
    /// </summary>
    static GameObject SavePanelButton(string name, GameObject parent, float x, float y, float z, bool active)
    {
        GameObject go = Make(name, parent, active);
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localScale = new Vector3(30, 15, 1);
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// The plane behind a requester, over the panel's own buttons.
    /// </summary>
    static GameObject RequestPlane(GameObject loadSave)
    {
        GameObject plane = SavePanelButton("RequestPlane", loadSave, 0, 0, -1, false);
        plane.transform.localScale = new Vector3(320, 240, 0.1f);
        return plane;
    }

    /// <summary>
    /// SaveRequest with its save, delete and cancel buttons; SaveRequest.Delete finds the panel
    /// as its parent.
    /// </summary>
    static GameObject SaveRequester(GameObject loadSave, GameObject plane, GameObject saving)
    {
        GameObject requester = Make("SaveRequester", loadSave, false);
        requester.transform.localPosition = Vector3.zero;
        SaveRequest request = requester.AddComponent<SaveRequest>();
        request.plane = plane;
        request.saveRequest = requester;
        request.saveButton = SavePanelButton("RequestSaveButton", requester, -40, 90, -2, true);
        request.deleteButton = SavePanelButton("RequestDeleteButton", requester, -40, 90, -2, true);
        request.cancelButton = SavePanelButton("RequestCancelButton", requester, 40, 90, -2, true);
        RequestSaveButton save = request.saveButton.AddComponent<RequestSaveButton>();
        save.requester = requester;
        save.savingMessage = saving;
        request.deleteButton.AddComponent<RequestDeleteButton>().requester = requester;
        request.cancelButton.AddComponent<RequestCancelButton>().requester = requester;
        return requester;
    }

    /// <summary>
    /// A save slot as MenuLoadSavePanel places it (at viewport positions): its picture "Picturee",
    /// the date "Text" and the place "Text2", and its load, save (in the game) and delete
    /// buttons. SaveSlotFunctions hides its deleteButton in Init and no script shows it again, so
    /// the delete button stands on its own and the field holds the slot's delete mark.
    /// </summary>
    static GameObject SlotPrefab(string path, GameObject requester, GameObject plane, GameObject saveLocationRequester)
    {
        GameObject slot = PrefabRoot(path);
        PrefabGui("Frame", slot, 0, 0, new Rect(-200, -60, 400, 120)).transform.localPosition = Vector3.zero;
        Animation anim = slot.AddComponent<Animation>();
        anim.AddClip(Clip("SaveSlotShake", 0.5f), "SaveSlotShake");
        anim.AddClip(Clip("SaveSlotNormal", 0.5f), "SaveSlotNormal");
        SaveSlotFunctions functions = slot.AddComponent<SaveSlotFunctions>();

        PrefabGui("Picturee", slot, -0.12f, 0, new Rect(-64, -42, 128, 84));
        PrefabText("Text", slot, -0.05f, 0.05f);
        PrefabText("Text2", slot, -0.05f, 0);
        functions.loadButton = PrefabGui("LoadButton", slot, 0.15f, 0.045f, new Rect(-24, -12, 48, 24));
        functions.loadButton.AddComponent<GUI_LoadButton>();
        if (saveLocationRequester != null)
        {
            functions.saveButton = PrefabGui("SaveButton", slot, 0.15f, 0, new Rect(-24, -12, 48, 24));
            GUI_SaveButton save = functions.saveButton.AddComponent<GUI_SaveButton>();
            save.requester = requester;
            save.saveLocationRequester = saveLocationRequester;
        }
        SlotDeleteButton delete = PrefabGui("DeleteButton", slot, 0.15f, -0.045f, new Rect(-24, -12, 48, 24)).AddComponent<SlotDeleteButton>();
        delete.requester = requester;
        delete.plane = plane;
        functions.deleteButton = PrefabGui("DeleteMark", slot, 0, 0, new Rect(-200, -60, 400, 120));
        return slot;
    }

    /// <summary>
    /// The empty slot at the top of the list, where a new save goes.
    /// </summary>
    static GameObject NewSlotPrefab(string path)
    {
        GameObject slot = PrefabRoot(path);
        PrefabGui("Frame", slot, 0, 0, new Rect(-200, -60, 400, 120)).transform.localPosition = Vector3.zero;
        return slot;
    }

    /// <summary>
    /// The root of a prefab: held out of the scene, so nothing in it wakes until it is copied.
    /// </summary>
    static GameObject PrefabRoot(string path)
    {
        GameObject root = new GameObject();
        root.name = path.Substring(path.LastIndexOf('/') + 1);
        root.layer = uiLayer;
        Host.RegisterPrefab(path, root);
        return root;
    }

    static GameObject PrefabGui(string name, GameObject parent, float x, float y, Rect inset)
    {
        GameObject go = PrefabPart(name, parent, x, y);
        GUITexture t = go.AddComponent<GUITexture>();
        t.pixelInset = inset;
        t.texture = Blank((int)inset.width, (int)inset.height);
        return go;
    }

    static GameObject PrefabText(string name, GameObject parent, float x, float y)
    {
        GameObject go = PrefabPart(name, parent, x, y);
        GUIText t = go.AddComponent<GUIText>();
        t.fontSize = 16;
        return go;
    }

    static GameObject PrefabPart(string name, GameObject parent, float x, float y)
    {
        GameObject go = new GameObject();
        go.name = name;
        go.layer = uiLayer;
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 1);
        go.transform.localScale = new Vector3(0, 0, 1);
        GameObject.all.Remove(go);
        return go;
    }
}
