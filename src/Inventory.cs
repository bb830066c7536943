/*
 * Keeps the inventory as two parallel lists, aInv for object indices and aInvOwner for owning
 * player indices, with aIconsTable caching each object's icon texture under its index as a string.
 * SetInv rebuilds the visible strip from those lists: it filters to MGS.currentPlayerIndex, clamps
 * scrollIndex, instantiates one slot and one icon per visible item, and places the scroll buttons,
 * or hands everything to LargeInventory when one is assigned. Update recomputes scrollWidth every
 * frame, tracks the mouse icon and snoop markers, and drains the aIconAdd feedback queue one entry
 * at a time through SetOrderIcon and the two-second timer1. Save and Load turn both lists into and
 * out of an "items|owners" string of comma lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public GameObject preInvObj;
    /// <summary>
    /// Instantiated once per visible slot by SetInv; initInv resizes them to 10% (icon) and 12%
    /// (slot) of the screen height.
    /// </summary>
    public GameObject preIconInv;
    public GameObject preSlotInv;

    /// <summary>
    /// Pickup feedback popup: switched on by SetOrderIcon and off by TimerAction1, ClearOrderIcons
    /// and hideInventory.
    /// </summary>
    public GameObject iconAddBG;
    public GameObject iconAddIcon;

    /// <summary>
    /// Follows the mouse every Update, showing the texture for Data.curIconOnMouse, or iconEmpty
    /// when that is -1.
    /// </summary>
    public GameObject iconOnMouse;

    public GameObject ShowInvButton;
    public GameObject HideInvButton;

    /// <summary>
    /// Icon objects created by the most recent SetInv for the visible window only; replaced by a
    /// new list on each rebuild.
    /// </summary>
    public List<GameObject> aInventory = new List<GameObject>();
    public List<GameObject> aInventoryBackUp = new List<GameObject>();

    /// <summary>
    /// aInv and aInvOwner are parallel: position i of both describes one item, so every add and
    /// remove touches both at the same position. aInv holds row indices into Data.aObj; aInvOwner
    /// holds player indices compared with MGS.currentPlayerIndex.
    /// </summary>
    public List<int> aInv = new List<int>();
    public List<int> aInvOwner = new List<int>();

    /// <summary>
    /// Parallel lists: Update places aSnoop[i] over the scene object
    /// Data.aSceneObj[aSnoopIndex[i]].
    /// </summary>
    public List<GameObject> aSnoop = new List<GameObject>();
    public List<int> aSnoopIndex = new List<int>();

    /// <summary>
    /// Keyed by the object index as a string (object 12 uses "12"); SetOrderIcon also looks up the
    /// key part of queue entries here.
    /// </summary>
    public Dictionary<string, Texture2D> aIconsTable = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Feedback queue of "+#key" strings; SetOrderIcon takes one entry per idle frame.
    /// </summary>
    public List<string> aIconAdd = new List<string>();
    /// <summary>
    /// Above 0 it counts down a shown popup; -1 means idle, so Update may take the next queue
    /// entry.
    /// </summary>
    public float timer1 = -1.0f;

    /// <summary>
    /// Number of slots that fit in the strip; recomputed each Update from invWidth.
    /// </summary>
    public int scrollWidth = 5;
    /// <summary>
    /// Pixel x where the first slot starts; setting it to -1 makes Update recompute it from the
    /// screen width.
    /// </summary>
    public int freeSpaceLeft = 150;
    public float freeSpaceLeftPercent = 0.07f;        //7% Platzhalter auf dem Bildschirm zu Beginn der Inventarleiste
    public float freeSpaceLeftPercentWide = 0.078f;   //7,8% Platzhalter auf dem Bildschirm zu Beginn der Inventarleiste
    /// <summary>
    /// Horizontal step between slots before multiplying by Data.scaleFactor; Start swaps in
    /// invIconOffsetWide for InterfaceOnSide mode.
    /// </summary>
    public float invIconOffset = 100.0f;
    public float invIconOffsetWide = 130.0f;
    /// <summary>
    /// When false, SetInv moves the strip to y -1 without building any slots.
    /// </summary>
    public bool state = true;
    public Texture iconEmpty;
    public Texture diaryFeedbackIcon;
    public Texture helpFeedbackIcon;
    public string[] KombiWithPlayerObj;
    public int[] KombiWithPlayerObjI;
    public Vector3 worldPoint;
    public Transform camTransform;
    public Camera ActiveCamera;
    public bool visible;

    public GameObject invPanel;

    public GameObject btnLoupe;
    public GameObject btnMenu;
    public GameObject btnDiary;

    public GameObject[] btnPlayers;
    public GameObject[] btnPlayersSide;
    public bool[] btnPlayersVisible;

    public GameObject btnScrollLeft;
    public GameObject btnScrollLeftTwo;
    public GameObject btnScrollRight;
    public GameObject btnScrollRightTwo;

    /// <summary>
    /// Screen size relative to a 1920x1080 reference, e.g. 1280x720 gives 0.667 for both.
    /// </summary>
    public float xFactor;
    public float yFactor;
    /// <summary>
    /// Position of the first visible slot within the current player's filtered items, not within
    /// aInv.
    /// </summary>
    public int scrollIndex = 0;

    /// <summary>
    /// Set by checkForScrollButtons; SetInv reads it to place and show the right scroll buttons.
    /// </summary>
    public bool rightScrollButtonVisible = false;
    public MainGameScript MGS;

    public bool ready = false;
    public int foundKombiObj = -1;

    private GameObject go;

    /// <summary>
    /// Normalized x offset that centers a 4:3 area: at 1920x1080, (1920 - 1440) * 0.5 / 1920 =
    /// 0.125.
    /// </summary>
    public float initXPosition;

    /// <summary>
    /// Pixel width available to the strip, set by initInv from Data.widthPercentUsedInSafeFrame.
    /// </summary>
    public float invWidth;

    public float invWidthWide;

    public GameObject sidePanel;
    public GameObject sidePanelCenter;

    public AudioClip scrollSound;
    public AudioClip scrollPageSound;
    public AudioClip addSound;

    /// <summary>
    /// When assigned, SetInv and showInventory delegate to it instead of building the strip.
    /// </summary>
    public LargeInventory largeInventory;

    public void Start()
    {
        // Read first because initInv writes MGS.InventoryActionHeight.
        MGS = Data.MGS;       

        // The wide offset must be chosen before any layout, since Update and SetInv multiply it
        // into slot positions.
        if (Data.usedAspectRatioMode == Enums.AspectRatioMode.InterfaceOnSide) { invIconOffset = invIconOffsetWide; }

        xFactor = ((float)Screen.width / 1920);
        yFactor = ((float)Screen.height / 1080);

        initInv();        

        Data.menu = true;
        MGS.HideInterface();
        // Set only after layout is initialized and the interface is hidden.
        ready = true;
    }

    /// <summary>
    /// Linear scan; returns false for an empty array.
    /// </summary>
    public bool isInKombiWithPlayerList(int obj)
    {
        for (int i=0;i<KombiWithPlayerObjI.Length;i++)
        {
           if (KombiWithPlayerObjI[i] == obj) { return true; }
        }
        return false;
    }

    /// <summary>
    /// Caches the icon only when the key is absent, unlike AddObj and Load, which overwrite it;
    /// blank sources and failed loads fall back to NoInvTex.
    /// </summary>
    public void addInvIcon(int index, string source)
    {
        if (!aIconsTable.ContainsKey(index.ToString()))
        {
            Texture2D icon = Resources.Load("Inventory/" + source) as Texture2D;
            if (source.Trim() == "" || icon == null)
            {
                icon = Resources.Load("Inventory/NoInvTex") as Texture2D;
            }
            aIconsTable.Add(index.ToString(), icon);
        }
    }

    public void Update()
    {
        //Reset freeSpaceLeft if the screen size has been changed
        if (freeSpaceLeft == -1)
        {
            // At 1920 px width this gives 134 in native mode and 149 with the wide percentage.
            if (Data.usedAspectRatioMode == Enums.AspectRatioMode.NativeAspectRatio){ freeSpaceLeft = (int)(Screen.width * freeSpaceLeftPercent); }
            else { freeSpaceLeft = (int)(Screen.width * freeSpaceLeftPercentWide); }
        }

        /*
         * Calculate the new scroll width and make sure that there is enough space
         * for the scroll buttons.
         */
        if (Data.usedAspectRatioMode == Enums.AspectRatioMode.InterfaceOnSide)
        {
            // Side layout reserves 200 px, the other 400 px. Example with invWidth 1600 and
            // scaleFactor 1: (1600 - 200) / 130 = 10.77 rounds to 11; (1600 - 400) / 100 gives 12.
            scrollWidth = (int)Mathf.Round((invWidth - (200 * Data.scaleFactor)) / (invIconOffset * Data.scaleFactor));
        }
        else
        {
            scrollWidth = (int)Mathf.Round((invWidth - (400 * Data.scaleFactor)) / (invIconOffset * Data.scaleFactor));  // 400 = Place for button on the left + right side
        }

        if (ActiveCamera != null)
        {
            for (int i = 0; i < aSnoop.Count; i++)
            {
                if (aSnoop[i] != null)
                {
                    visible = false;
                    // Make sure to update those GUITextures position relative to the camera
                    worldPoint = ActiveCamera.WorldToViewportPoint(Data.aSceneObj[aSnoopIndex[i]].transform.position);
                    worldPoint.z = 3.0f;
                    aSnoop[i].gameObject.transform.position = worldPoint;
                }
            }
        }

        // Mouse pixels divided by the screen size give viewport coordinates; z 4 keeps a fixed
        // depth.
        iconOnMouse.transform.position = new Vector3(Input.mousePosition.x / Screen.width, Input.mousePosition.y / Screen.height, 4.0f);
        if (Data.curIconOnMouse == -1)
        {
            iconOnMouse.GetComponent<GUITexture>().texture = iconEmpty;
        }
        else
        {
            // With no cached texture for the key, the icon keeps whatever texture it showed
            // before.
            if (aIconsTable.ContainsKey(Data.curIconOnMouse.ToString()))
            {
                iconOnMouse.GetComponent<GUITexture>().texture = aIconsTable[Data.curIconOnMouse.ToString()];
            }
        }
        // Three states: while timer1 > 0 it counts down; on the first frame at or below 0 it
        // becomes -1 and TimerAction1 runs; while idle at -1 each frame tries the queue. Two
        // pickups queued together: the first shows, after 2 s the popup stays because the queue is
        // not empty, and the next idle frame shows the second.
        if (timer1 > 0)
        {
            timer1 -= Time.deltaTime;
        }
        else
        {
            if (timer1 > -1)
            {
                timer1 = -1;
                TimerAction1();
            }
            else
            {
                SetOrderIcon();
            }
        }
    }

    /// <summary>
    /// Hides the popup only when nothing is queued, so entries that follow each other keep it
    /// visible without flicker.
    /// </summary>
    public void TimerAction1()
    {
        if (aIconAdd.Count == 0)
        {
            iconAddBG.SetActive(false);
            iconAddIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Takes the oldest entry. Keys found in neither the special names nor aIconsTable are dropped
    /// with no sound, and timer1 stays -1.
    /// </summary>
    public void SetOrderIcon()
    {
        if (aIconAdd.Count > 0)
        {
            String entry = aIconAdd[0];
            aIconAdd.RemoveAt(0);
            // Queue entries have the form "+#key"; key is "diary", "help" or an aIconsTable key.
            // An entry with no '#' would make parts[1] throw.
            string[] parts = entry.Split(new char[] { '#' });
            bool found = false;
            if (parts[1] == "diary")
            {
                iconAddIcon.GetComponent<GUITexture>().texture = diaryFeedbackIcon;
                found = true;
            }
            else if (parts[1] == "help")
            {
                iconAddIcon.GetComponent<GUITexture>().texture = helpFeedbackIcon;
                found = true;
            }
            else if (aIconsTable.ContainsKey(parts[1]))
            {
                iconAddIcon.GetComponent<GUITexture>().texture = aIconsTable[parts[1]];
                found = true;
            }
            if (found)
            {
                MGS.interpreter.PlaySound(addSound, 0.5f);
                // With the large inventory open, the sound still plays but the popup is skipped
                // and the rest of the queue is discarded.
                if (largeInventory && MGS.inInventory)
                {
                    ClearOrderIcons();
                }
                else
                {
                    iconAddBG.SetActive(true);
                    iconAddIcon.SetActive(true);
                    // Starts the two-second display; Update counts it down and then calls
                    // TimerAction1.
                    timer1 = 2.0f;
                }
            }
        }
    }

    /// <summary>
    /// Hides the popup and drops all queued feedback.
    /// </summary>
    public void ClearOrderIcons()
    {
        iconAddBG.SetActive(false);
        iconAddIcon.SetActive(false);
        aIconAdd.Clear();
    }

    public void showDiaryEntry()
    {
        aIconAdd.Add("+#diary");
    }

    public void showHelpEntry()
    {
        aIconAdd.Add("+#help");
    }

    /// <summary>
    /// Defaults: owner is the current player and feedback is shown.
    /// </summary>
    public void AddObj(int index)
    {
        AddObj(index, MGS.currentPlayerIndex, true);
    }

    public void AddObj(int index, bool show)
    {
        AddObj(index, MGS.currentPlayerIndex, show);
    }

    public void AddObj(int index, int owner)
    {
        AddObj(index, owner, true);
    }

    /// <summary>
    /// Column 2 of a Data.aObj row names the icon resource under Inventory/; column 3 holds the
    /// "true"/"false" in-inventory flag. Always overwrites the cached icon, and does not check
    /// whether the index is already in aInv, so it can appear twice.
    /// </summary>
    public void AddObj(int index, int owner, bool show)
    {
        var icon = Resources.Load("Inventory/" + Data.aObj[index, 2]) as Texture2D;
        if (Data.aObj[index, 2].Trim() == "" || icon == null)
        {
            icon = Resources.Load("Inventory/NoInvTex") as Texture2D;
        }

        if (aIconsTable.ContainsKey(index.ToString()))
        {
            aIconsTable[index.ToString()] = icon;
        }
        else
        {
            aIconsTable.Add(index.ToString(), icon);
        }
        aInv.Add(index);
        aInvOwner.Add(owner);
        Data.aObj[index, 3] = "true";
        if (show)
        {
            aIconAdd.Add("+#" + index);
        }
        // Scrolls so the newest item is visible: with 8 items and scrollWidth 5, scrollIndex
        // becomes 3, showing items 3 to 7. The count covers only the current player's items, even
        // when owner is another player.
        int l = getCurrentInvLength();
        if (l > scrollWidth)
        {
            print("Anzahl: " + l + " / ScrollIndex: " + scrollIndex);
            scrollIndex = l - scrollWidth;
        }
        else
        {
            scrollIndex = 0;
        }
    }

    /// <summary>
    /// Reassigns only the first matching entry; does nothing when the object is not held.
    /// </summary>
    public void SwitchObj(int obj, int newOwner)
    {
        int l = aInv.Count;
        int position = -1;
        for (int i = 0; i < l; i++)
        {
            if (obj == aInv[i])
            {
                position = i;
                break;
            }
        }
        if (position > -1)
        {
            aInvOwner[position] = newOwner;
        }
    }

    // Hier kommen die Objekte des aktuellen Spielers mit rein und werden angezeigt
    public void TestAddObj(int player, int index)
    {
        aInv.Add(index);
        aInvOwner.Add(player);
        Data.aObj[index, 3] = "true";
        aIconAdd.Add("+#" + index);

        int l = getCurrentInvLength();
        if (l > scrollWidth)
        {
            print("Anzahl: " + l + " / ScrollIndex: " + scrollIndex);
            scrollIndex = l - scrollWidth;
        }
        else
        {
            scrollIndex = 0;
        }
    }

    // Remove the icon for the object
    public void SubObj(int index)
    {
        aIconsTable.Remove(index.ToString());
        int l = aInv.Count;
        int position = -1;
        for (int i = 0; i < l; i++)
        {
            if (index == aInv[i])
            {
                position = i;
                break;
            }
        }
        if (position > -1)
        {
            aInv.RemoveAt(position);
            aInvOwner.RemoveAt(position);
            Data.aObj[index, 3] = "false";
        }
    }

    /// <summary>
    /// Left buttons appear whenever scrollIndex &gt; 0; the right side is only flagged here, and
    /// SetInv positions and shows those buttons. Example: 8 items, scrollIndex 3, width 5 gives 8 -
    /// 3 = 5, not above 5, so no right button.
    /// </summary>
    public void checkForScrollButtons()
    {
        if (scrollIndex > 0)
        {
            btnScrollLeft.SetActive(true);
            btnScrollLeft.GetComponent<GUI_ScrollButton_Functions>().Init();

            btnScrollLeftTwo.SetActive(true);
            btnScrollLeftTwo.GetComponent<GUI_ScrollButton_Functions>().Init();
        }
        else
        {
            btnScrollLeftTwo.SetActive(false);
            btnScrollLeft.SetActive(false);
        }

        if ((getCurrentInvLength() - scrollIndex) > scrollWidth)
        {
            rightScrollButtonVisible = true;
        }
        else
        {
            rightScrollButtonVisible = false;
        }
    }

    /// <summary>
    /// Destroys the drawn slots ("!slot") and icons ("!" + index) but leaves aInv, aInvOwner and
    /// the cache unchanged. Unity's Destroy takes effect at frame end, so childCount stays stable
    /// during the loop.
    /// </summary>
    public void ClearInv()
    {
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            if (this.gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
            {
                Destroy(this.gameObject.transform.GetChild(i).gameObject);
            }
        }
        btnScrollLeft.GetComponent<GUI_ScrollButton_Functions>().Init();
        btnScrollLeftTwo.GetComponent<GUI_ScrollButton_Functions>().Init();
        btnScrollLeftTwo.SetActive(false);
        btnScrollLeft.SetActive(false);

        btnScrollRightTwo.GetComponent<GUI_ScrollButton_Functions>().Init();
        btnScrollRight.GetComponent<GUI_ScrollButton_Functions>().Init();
        btnScrollRight.SetActive(false);
        btnScrollRightTwo.SetActive(false);
    }

    /// <summary>
    /// Replaces both lists and the icon cache with new empty instances.
    /// </summary>
    public void ClearInvReal()
    {
        aInv = new List<int>();
        aInvOwner = new List<int>();
        aIconsTable = new Dictionary<string, Texture2D>();
    }

    /// <summary>
    /// l advances only when nothing is removed, because RemoveAt shifts the next entry into
    /// position l. The icon cache is left unchanged.
    /// </summary>
    public void ClearInvReal(int owner)
    {
        int l = 0;
        while (l < aInvOwner.Count)
        {
            if (aInvOwner[l] == owner)
            {
                aInv.RemoveAt(l);
                aInvOwner.RemoveAt(l);
            }
            else
            {
                l++;
            }
        }
    }

    /// <summary>
    /// Full rebuild of the small strip: old "!" objects go first, then the clamps, slot count,
    /// player filter and instantiation run in order.
    /// </summary>
    public void SetInv()
    {
        if (!largeInventory)
        {
            for (int i = 0; i < this.gameObject.transform.childCount; i++)
            {
                if (this.gameObject.transform.GetChild(i).gameObject.name.Substring(0, 1) == "!")
                {
                    Destroy(this.gameObject.transform.GetChild(i).gameObject);
                }
            }


            // Counts the current player's items only, the same count as playerItems below.
            int currentInvLength = getCurrentInvLength();
            checkForScrollButtons();
            if (state)
            {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
                aInventory = new List<GameObject>();
                // The clamps below must run before stopIndex is computed, or the loop could read
                // past the end of playerItems after an item was removed or a scroll overshot.
                if (scrollIndex < 0)
                {
                    scrollIndex = 0;
                }
                if (currentInvLength > scrollWidth)
                {
                    if (scrollIndex > (currentInvLength - scrollWidth))
                    {
                        scrollIndex = currentInvLength - scrollWidth;
                    }
                }
                if (currentInvLength <= scrollWidth)
                {
                    scrollIndex = 0;
                }

                float slotOffset = 0;
                int stopIndex;
                // Number of slots to draw. 3 items with width 5 gives 3; 8 items at scrollIndex 3
                // gives 5. The clamps above keep currentInvLength - scrollIndex at least
                // scrollWidth whenever there are more items than slots.
                if ((currentInvLength - scrollIndex) < scrollWidth)
                {
                    stopIndex = currentInvLength;
                }
                else
                {
                    stopIndex = scrollWidth;
                }
                List<int> playerItems = new List<int>();
                for (int i = 0; i < aInv.Count; i++)
                {
                    if (aInvOwner[i] == MGS.currentPlayerIndex)
                    {
                        playerItems.Add(aInv[i]);
                    }
                }
                // Player switch buttons are refreshed on every rebuild.
                SetSwitchButton();
                print("Vorhanden: " + aIconsTable.Count);
                // Slot i indexes playerItems, the current player's items only, so a visible window is
                // scrollIndex to scrollIndex + stopIndex over that filtered list, not over aInv.
                for (int i = scrollIndex; i < (stopIndex + scrollIndex); i++)
                {
                    go = Instantiate(preSlotInv, new Vector3(0, 0, 1.1f), Quaternion.identity);
                    // Slot x is freeSpaceLeft plus the running offset; y is 0.
                    go.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + slotOffset, 0, go.GetComponent<GUITexture>().pixelInset.width, go.GetComponent<GUITexture>().pixelInset.height);
                    go.transform.parent = (this.gameObject.transform);
                    go.transform.localPosition = new Vector3(0, go.transform.localPosition.y, go.transform.localPosition.z);
                    go.name = "!slot";

                    GameObject goIcon = Instantiate(preIconInv, new Vector3(0, 0, 1.2f), Quaternion.identity);
                    // Centers the icon horizontally in its slot and lifts it by half the size
                    // difference: at 1080 px height, (129.6 - 108) / 2 = 10.8.
                    goIcon.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + slotOffset + go.GetComponent<GUITexture>().pixelInset.width / 2 - goIcon.GetComponent<GUITexture>().pixelInset.width / 2, (preSlotInv.GetComponent<GUITexture>().pixelInset.width - preIconInv.GetComponent<GUITexture>().pixelInset.width) / 2, goIcon.GetComponent<GUITexture>().pixelInset.width, goIcon.GetComponent<GUITexture>().pixelInset.height);
                    goIcon.transform.parent = (this.gameObject.transform);
                    goIcon.transform.localPosition = new Vector3(0, goIcon.transform.localPosition.y, goIcon.transform.localPosition.z);

                    // Load Texture dynamically if not present in iconsTable
                    Texture2D IconTexture = (Texture2D)Resources.Load("Inventory/" + Data.aObj[playerItems[i], 2]);

                    if (Data.aObj[playerItems[i], 2].Trim() == "" || IconTexture == null)
                    {
                        IconTexture = (Texture2D)Resources.Load("Inventory/NoInvTex");
                    }
                    if (!aIconsTable.ContainsKey(playerItems[i].ToString()))
                    {
                        aIconsTable.Add(playerItems[i].ToString(), IconTexture);
                    }

                    // The cached texture wins over the one just loaded.
                    goIcon.GetComponent<GUITexture>().texture = aIconsTable[playerItems[i].ToString()];
                    // The "!" prefix marks the object for removal by ClearInv and the next SetInv.
                    goIcon.name = "!" + playerItems[i].ToString();


                    aInventory.Add(goIcon);
                    // After the loop this holds the total width of the drawn slots.
                    slotOffset = slotOffset + invIconOffset * Data.scaleFactor;
                }
                if (this.rightScrollButtonVisible)
                {

                    // Reinitialize right buttons to be able to switch between invisible and visible
                    btnScrollRight.GetComponent<GUI_ScrollButton_Functions>().Init();
                    btnScrollRightTwo.GetComponent<GUI_ScrollButton_Functions>().Init();

                    // The right buttons sit just after the last drawn slot, since slotOffset now holds the
                    // total width of the drawn slots.
                    btnScrollRight.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + slotOffset - 5, btnScrollRight.GetComponent<GUITexture>().pixelInset.y, btnScrollRight.GetComponent<GUITexture>().pixelInset.width, btnScrollRight.GetComponent<GUITexture>().pixelInset.height);
                    // The second right button sits half a button width past the last slot.
                    btnScrollRightTwo.GetComponent<GUITexture>().pixelInset = new Rect(freeSpaceLeft + slotOffset + btnScrollRight.GetComponent<GUITexture>().pixelInset.width / 2, btnScrollRightTwo.GetComponent<GUITexture>().pixelInset.y, btnScrollRightTwo.GetComponent<GUITexture>().pixelInset.width, btnScrollRightTwo.GetComponent<GUITexture>().pixelInset.height);
                    btnScrollRightTwo.SetActive(true);
                    btnScrollRight.SetActive(true);
                }
                else
                {
                    btnScrollRight.GetComponent<GUI_ScrollButton_Functions>().Init();
                    btnScrollRightTwo.GetComponent<GUI_ScrollButton_Functions>().Init();
                    btnScrollRight.SetActive(false);
                    btnScrollRightTwo.SetActive(false);
                }


                // showInventory puts the strip at y 0; the check below then leaves it there or
                // moves it to y -1, below the visible viewport.
                showInventory();
                if (MGS.invVisible || MGS.InvAlwaysVisible)
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
                }
                else
                {
                    this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, -1, this.gameObject.transform.position.z);
                }
            }
            else
            {
                this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, -1, this.gameObject.transform.position.z);
            }
        }
        else
        {
            largeInventory.Set();
        }
    }

    /// <summary>
    /// Empties both lists but keeps the icon cache.
    /// </summary>
    public void DeleteInv()
    {
        aInv = new List<int>();
        aInvOwner = new List<int>();
    }

    /// <summary>
    /// Returns 0 for an empty inventory or a player with no items.
    /// </summary>
    public int getCurrentInvLength()
    {
        int l = 0;
        foreach (int i in aInvOwner)
        {
            if (i == MGS.currentPlayerIndex)
            {
                l++;
            }
        }
        return l;
    }

    /// <summary>
    /// Scales the mouse icon by Data.scaleFactor, sizes the prefabs from the screen height, and
    /// moves the strip to the centered 4:3 x offset.
    /// </summary>
    public void initInv()
    {
        iconOnMouse.GetComponent<GUITexture>().pixelInset = new Rect(iconOnMouse.GetComponent<GUITexture>().pixelInset.x * Data.scaleFactor, iconOnMouse.GetComponent<GUITexture>().pixelInset.y * Data.scaleFactor, iconOnMouse.GetComponent<GUITexture>().pixelInset.width * Data.scaleFactor, iconOnMouse.GetComponent<GUITexture>().pixelInset.height * Data.scaleFactor);               


        initXPosition = ((Screen.width - (Screen.height * 1.3333334f)) * 0.5f) / Screen.width;
        invPanel.transform.position = new Vector3(0, 0, 1);


        
        invWidth = Data.widthPercentUsedInSafeFrame * Screen.width;

        preSlotInv.GetComponent<GUITexture>().pixelInset = new Rect(preSlotInv.GetComponent<GUITexture>().pixelInset.x, preSlotInv.GetComponent<GUITexture>().pixelInset.y, Screen.height * 0.12f, Screen.height * 0.12f);
        preIconInv.GetComponent<GUITexture>().pixelInset = new Rect(preIconInv.GetComponent<GUITexture>().pixelInset.x, preIconInv.GetComponent<GUITexture>().pixelInset.y, Screen.height * 0.1f, Screen.height * 0.1f);
        // 12.5% of the screen height, e.g. 135 at 1080.
        MGS.InventoryActionHeight = (int)(Screen.height * 0.125);
        this.gameObject.transform.position = new Vector3(initXPosition, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
    }

    /// <summary>
    /// Small mode shows the panel and puts the strip at y 0; large mode opens LargeInventory, hides
    /// the small panel and hides the touch buttons.
    /// </summary>
    public void showInventory()
    {
        print("ShowInventory");
        if (!largeInventory)
        {
            print("!largeInventory");
            invPanel.SetActive(true);

            this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0, this.gameObject.transform.position.z);
        }
        else
        {
            largeInventory.Show();
            invPanel.SetActive(false);
            // Hide touch buttons
            Data.MGS.hideTouchButtons();
        }
    }

    /// <summary>
    /// y -1 moves the strip below the viewport; the popup and panel are hidden too, and the large
    /// inventory is closed if present.
    /// </summary>
    public void hideInventory()
    {
        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, -1, this.gameObject.transform.position.z);
        iconAddBG.SetActive(false);
        iconAddIcon.SetActive(false);
        this.invPanel.SetActive(false);
        if (largeInventory)
        {
            largeInventory.Hide();
        }
    }

    /// <summary>
    /// Items [3, 7, 12] owned by [0, 0, 1] give "3,7,12|0,0,1": the trailing commas are cut off. An
    /// empty inventory gives "|".
    /// </summary>
    public string Save()
    {
        string items = "";
        string owners = "";
        for (int i = 0; i < aInv.Count; i++)
        {
            items = items + aInv[i] + ",";
            owners = owners + aInvOwner[i] + ",";
        }
        if (items.Trim() != "")
        {
            return items.Substring(0, items.Length - 1) + "|" + owners.Substring(0, owners.Length - 1);
        }
        else
        {
            return "|";
        }
    }

    /// <summary>
    /// Expects the two halves written by Save, with one owner for each item. An empty inv resets
    /// both lists; otherwise every item's icon is reloaded into the cache under its string key,
    /// overwriting old entries.
    /// </summary>
    public void Load(string inv, string owner)
    {
        if (inv != "")
        {
            string[] o = inv.Split(new char[] { ',' });
            aInv = new List<int>();

            for (int i = 0; i < o.Length; i++)
            {
                var IconTexture = Resources.Load("Inventory/" + Data.aObj[int.Parse(o[i]), 2]) as Texture2D;
                if (Data.aObj[int.Parse(o[i]), 2].Trim() == "" || IconTexture == null)
                {
                    IconTexture = Resources.Load("Inventory/NoInvTex") as Texture2D;
                }
                aInv.Add(int.Parse(o[i]));

                if (aIconsTable.ContainsKey(o[i]))
                {
                    aIconsTable[o[i]] = IconTexture;
                }
                else
                {
                    aIconsTable.Add(o[i], IconTexture);
                }
            }

            o = owner.Split(new char[] { ',' });
            aInvOwner = new List<int>();

            for (int i = 0; i < o.Length; i++)
            {
                aInvOwner.Add(int.Parse(o[i]));
            }
        }
        else
        {
            aInv = new List<int>();
            aInvOwner = new List<int>();
        }
    }

    // Change the inventory owner if a player is exchanged
    public void SwitchAll(int srcIndex, int destIndex)
    {
        for (int i = 0; i < aInvOwner.Count; i++)
        {
            if (aInvOwner[i] == srcIndex)
            {
                aInvOwner[i] = destIndex;
            }
        }
    }
    /// <summary>
    /// index is a position in aInvOwner, not an object index.
    /// </summary>
    public void SwitchOneKnown(int index, int destIndex)
    {
        aInvOwner[index] = destIndex;
    }
    /// <summary>
    /// Matches on object index and reassigns every matching entry, not just the first.
    /// </summary>
    public void SwitchOneNotKnown(int invIndex, int destIndex)
    {
        for (int i = 0; i < aInvOwner.Count; i++)
        {
            if (aInv[i] == invIndex)
            {
                aInvOwner[i] = destIndex;
            }
        }
    }

    // Show or hide the switch button
    public void SetSwitchButton()
    {
        if (Data.activeSwitchButton > -1)
        {
            for (int i = 0; i < btnPlayers.Length; i++)
            {
                if (i == Data.activeSwitchButton)
                {
                    if (Data.touchLayout == Enums.TouchLayouts.CenterSideButtons)
                    {
                        btnPlayers[i].SetActive(false);
                        btnPlayersSide[i].SetActive(true);
                    }
                    else
                    {
                        btnPlayers[i].SetActive(true);
                        btnPlayersSide[i].SetActive(false);
                    }
                }
                else
                {
                    btnPlayers[i].SetActive(false);
                    btnPlayersSide[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < btnPlayers.Length; i++)
            {
                btnPlayers[i].SetActive(false);
                btnPlayersSide[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// No clamp here: SetInv corrects an out-of-range scrollIndex before drawing.
    /// </summary>
    public void Scroll(int scrollValue)
    {
        this.scrollIndex = this.scrollIndex + scrollValue;

        SetInv();
        this.PlayScrollSound();
        checkForScrollButtons();
    }

    /// <summary>
    /// Moves a whole page. Example with 12 items and width 5: index 5 plus one page gives 10, and
    /// 10 + 5 &gt; 12 clamps it to 7. With fewer items than slots the clamp turns negative, and
    /// SetInv then resets it to 0.
    /// </summary>
    public void ScrollPage(int scrollValue)
    {
        this.scrollIndex = this.scrollIndex + (scrollValue * this.scrollWidth);

        if (this.scrollIndex < 0)
        {
            this.scrollIndex = 0;
            SetInv();
            PlayScrollPageSound();
        }
        else
        {
            if (this.scrollIndex + this.scrollWidth > this.getCurrentInvLength())
            {
                this.scrollIndex = this.getCurrentInvLength() - this.scrollWidth;
            }
            SetInv();
            PlayScrollPageSound();
        }
        checkForScrollButtons();
    }

    public void PlayScrollSound()
    {
        MGS.interpreter.PlaySound(scrollSound, 0.5f);
    }

    public void PlayScrollPageSound()
    {
        MGS.interpreter.PlaySound(scrollPageSound, 0.5f);
    }

    /// <summary>
    /// True if the object index is held by any player, not just the current one.
    /// </summary>
    public bool IsInInv(int index)
    {
        return aInv.Contains(index);
    }
}
