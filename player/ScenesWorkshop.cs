using UnityEngine;

/// <summary>
/// Playing a room: the parts of the interface scene that hovering, walking, the inventory and
/// combinations use, and the workshop room (scene row Room6) with its waypoints, walk mesh and
/// scrolling camera.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The interface's cursors, click and combination sounds, the walk sound sets, the scroll
    /// settings and the swipe bar, the inventory slot and icon prefabs, the steps of the
    /// inventory's scroll buttons and its show and close buttons.
    /// </summary>
    static void PlayInterface(GameObject main, MainGameScript mgs, TextureLibrary lib, Inventory inventory, GameObject invIcon, InterfaceManager im)
    {
        lib.cursor = Cursor("cursor");
        lib.cursor_back = Cursor("cursor_back");
        lib.cursor_dialog = Cursor("cursor_dialog");
        lib.cursor_full = Cursor("cursor_full");
        lib.cursor_interact = Cursor("cursor_interact");
        lib.cursor_interact_back = Cursor("cursor_interact_back");
        lib.cursor_look = Cursor("cursor_look");
        lib.cursor_objekte = Cursor("cursor_objekte");
        lib.cursor_skip = Cursor("cursor_skip");
        lib.touch_point = Cursor("touch_point");

        AudioClip click = (AudioClip)Resources.Load("Sounds/effects/click");
        mgs.walkButtonClickSound = click;
        mgs.interactButtonClickSound = click;
        mgs.setButtonsSound = click;
        mgs.successKombiSound = (AudioClip)Resources.Load("Sounds/effects/kombisuccess");
        mgs.failKombiSound = (AudioClip)Resources.Load("Sounds/effects/kombifail");

        WalkSoundManager walkSounds = main.AddComponent<WalkSoundManager>();
        WalkSoundManager.SoundSet human = new WalkSoundManager.SoundSet();
        human.name = "Human";
        human.walkSounds = new AudioClip[] { (AudioClip)Resources.Load("Sounds/walk/steps") };
        human.runSounds = new AudioClip[] { (AudioClip)Resources.Load("Sounds/walk/run") };
        human.stopSounds = new AudioClip[] { (AudioClip)Resources.Load("Sounds/walk/stop") };
        walkSounds._soundSets = new WalkSoundManager.SoundSet[] { human };
        main.AddComponent<ScrollCamera_Manager>();
        // Held down, the swipe bar lets a drag over it scroll the view (Data.scrollTrigger): it
        // lies in the row of interface buttons, between the inventory button and the others,
        // behind the inventory bar, and the interface shows and hides it.
        GameObject swipe = GuiTexture("SwipeToggleButton", 0.1f, 0, new Rect(0, 0, 580, 96), im.overallInterface, true);
        swipe.transform.position = new Vector3(0.1f, 0, 0);
        swipe.AddComponent<GUI_SwipeToggleButton>();

        // Slot and icon are prefabs, copied for each item the bar shows.
        GameObject invSlot = inventory.preSlotInv;
        building.Remove(invSlot);
        building.Remove(invIcon);
        invIcon.AddComponent<GUI_Inventar_Functions>();
        Host.RegisterPrefab("Interface/InvSlot", invSlot);
        Host.RegisterPrefab("Interface/InvIcon", invIcon);

        inventory.scrollSound = click;
        inventory.scrollPageSound = click;
        // The scroll buttons lie in front of the bar; the left ones before the first slot, the
        // page button outside the step button; the right ones are placed after the last slot by
        // their inset, like the slots.
        inventory.btnScrollLeft.transform.localPosition = new Vector3(0.115f, 0, 2);
        inventory.btnScrollLeftTwo.transform.localPosition = new Vector3(0.08f, 0, 2);
        inventory.btnScrollRight.transform.localPosition = new Vector3(0, 0, 2);
        inventory.btnScrollRightTwo.transform.localPosition = new Vector3(0, 0, 2);
        inventory.btnScrollLeft.GetComponent<GUI_ScrollButton_Functions>().ScrollValue = -1;
        inventory.btnScrollRight.GetComponent<GUI_ScrollButton_Functions>().ScrollValue = 1;
        GUI_ScrollButton_Functions pageLeft = inventory.btnScrollLeftTwo.GetComponent<GUI_ScrollButton_Functions>();
        pageLeft.ScrollValue = -1;
        pageLeft.pageScroll = true;
        GUI_ScrollButton_Functions pageRight = inventory.btnScrollRightTwo.GetComponent<GUI_ScrollButton_Functions>();
        pageRight.ScrollValue = 1;
        pageRight.pageScroll = true;

        // The bar opens by its button and stays open until a script, a held item carried out of
        // it or the close button shuts it. It opens over the row of interface buttons: the menu and
        // diary buttons lie in front of it, right of its slots, and, as only the large inventory
        // switches the interface's close button on (Hide(Inv)), the bar has its own close button
        // just above its left end.
        mgs.showInvButton = true;
        foreach (InterfaceManager.InterfaceData set in im.interfaces)
        {
            set.showInvButton.AddComponent<ShowInvButton_Functions>();
            set.closeInvButton.AddComponent<ShowInvButton_Functions>().close = true;
            set.menuButton.transform.position = new Vector3(0.95f, 0.02f, 2);
            set.diaryButton.transform.position = new Vector3(0.88f, 0.02f, 2);
        }
        GameObject close = GuiTexture("InvCloseButton", 0.02f, 0.14f, new Rect(0, 0, 64, 64), inventory.gameObject, true);
        close.transform.localPosition = new Vector3(0.02f, 0.14f, 2);
        close.AddComponent<ShowInvButton_Functions>().close = true;
    }

    static Texture2D Cursor(string name)
    {
        Texture2D t = Blank(32, 32);
        t.name = name;
        return t;
    }

    /// <summary>
    /// The workshop: the item and combination rows of the room are no scene objects; waypoints in
    /// front of the shelf and the crate; a walk mesh on the floor with a strip at its right end;
    /// a camera that scrolls over a background twice as wide as the view.
    /// </summary>
    static void BuildWorkshop(int sceneRow, SceneInfos si, Camera cam, GameObject threeD)
    {
        for (int row = sceneRow + 1; row < Data.aObj.GetLength(0) && Data.aObj[row, 0] != "0"; row++)
        {
            string type = Data.aObj[row, 0];
            if (type == "3" || type == "20" || type == "21")
            {
                GameObject go = building.Find(g => g.name == Data.aObj[row, 1]);
                building.Remove(go);
                Object.DestroyImmediate(go);
            }
        }

        Waypoint("p6Shelf", new Vector3(-6, 0, -2));
        Waypoint("f6Shelf", new Vector3(-6, 0, 3));
        Waypoint("p6Crate", new Vector3(-3.4f, 0, -2));

        WalkMeshWithStrip("WalkMesh6", threeD, si);

        ScrollCamera scroll = cam.gameObject.AddComponent<ScrollCamera>();
        scroll.backgroundPlane = new ScrollCamera.Background();
        scroll.backgroundPlane.planeWidth = 2048;
        scroll.backgroundPlane.planeHeight = 768;
        scroll.parallaxElements = new ScrollCamera.parallaxObject[0];
        si.scrollableScreen = true;
        si.sceneScreenWidth = 2048;
    }

    static void Waypoint(string name, Vector3 position)
    {
        GameObject go = Make(name);
        go.transform.position = position;
    }

    /// <summary>
    /// A walk mesh over the whole floor, and a strip NAME + "Right" on it at the right end, where a
    /// click walks the player far enough for the camera to scroll.
    /// </summary>
    static void WalkMeshWithStrip(string name, GameObject threeD, SceneInfos si)
    {
        GameObject walkMesh = Make(name, threeD, true);
        walkMesh.layer = 9;
        walkMesh.transform.position = new Vector3(0, -0.5f, 5);
        walkMesh.transform.localScale = new Vector3(40, 0.1f, 40);
        walkMesh.AddComponent<BoxCollider>();
        walkMesh.AddComponent<MeshRenderer>();
        WalkMeshScript wms = walkMesh.AddComponent<WalkMeshScript>();
        wms.walkMesh = new WalkMeshScript.WalkMesh();
        wms.walkMesh.screenXMax = 1;
        wms.walkMesh.screenYMax = 0.6f;
        si.walkMesh = wms;

        GameObject strip = Make(name + "Right", threeD, true);
        strip.layer = 9;
        strip.transform.position = new Vector3(7, -0.45f, 3);
        strip.transform.localScale = new Vector3(2, 0.1f, 2);
        strip.AddComponent<BoxCollider>();
        strip.AddComponent<MeshRenderer>();
    }
}
