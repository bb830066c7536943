/*
 * Lists saved games in a scrollable panel. Show moves the panel in front of the camera, resets
 * scrolling and builds one slot per entry in Data.aSaveGames plus a new-save slot; Hide moves the
 * panel away and destroys the slots. Touch drags or arrow keys move slotScrollPanel up in 0.4
 * steps, the same spacing as the slot rows, clamped to the number of saves.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuLoadSavePanel : MonoBehaviour {

    public GameObject saveSlotPrefab;
    public GameObject newSaveGameSlotPrefab;
    public GameObject slotScrollPanel;
    public GameObject btn_scroll_down;
    public GameObject btn_scroll_up;

    public float scrollIndex;
    public MainGameScript MGS;

    public bool isScrollable;
    public Vector3 scrollStartPosition;

    // Testarray
    public List<string> testArray;

	// Use this for initialization
	void Start () {
        // Setting up scrollbuttons
        btn_scroll_down.GetComponent<GUI_Scroll_Load_Button>().setPanel(gameObject);
        btn_scroll_up.GetComponent<GUI_Scroll_Load_Button>().setPanel(gameObject);
        MGS = Data.MGS;
        // Filled with eleven entries; only its count is read here, to name the new-save slot
        // "11_Save".
        testArray = new List<string>();

        testArray.Add("Empty");
        testArray.Add("Test01");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
        testArray.Add("Jo");
    }

	
	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0 && isScrollable)
        {

            // Only the first touch scrolls, and each Moved frame scrolls by a quarter of the
            // vertical drag since the last frame; for example, a finger moving from y 300 to y 340
            // gives Scroll(-10).
            Touch phonetouch = Input.touches[0];
            if (phonetouch.phase == TouchPhase.Began)
                scrollStartPosition = phonetouch.position;
            if (phonetouch.phase == TouchPhase.Moved)
            {
                Scroll((scrollStartPosition.y - phonetouch.position.y) / 4);
                scrollStartPosition = phonetouch.position;
            }
            
        }
        // Keys are polled every frame while held, so scrolling runs one unit per frame, and it
        // works even when isScrollable is false.
        if (Input.GetKey(KeyCode.DownArrow))
        {
            Scroll(-1);
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Scroll(1);
        }
    }

    public void Show()
    {
        scrollIndex = 0;
        print(MGS.ActiveCamera.transform.position.z);
        gameObject.transform.position=new Vector3(MGS.ActiveCamera.transform.position.x, MGS.ActiveCamera.transform.position.y, MGS.ActiveCamera.transform.position.z+200);

        scrollStartPosition = new Vector3(0, 0, 0);
        scrollIndex = 0;
        // Scroll(0) applies the clamp and moves slotScrollPanel back to y 0.
        Scroll(0);
        GetSaveGames();

        // Drag scrolling is enabled only for more than five saves, and Hide turns it off again.
        if (Data.aSaveGames.Count > 5)
            isScrollable = true;
    }

    public void Hide()
    {
        gameObject.transform.position = new Vector3(MGS.ActiveCamera.transform.position.x + 12000f, gameObject.transform.position.y, 300);
        isScrollable = false;

        ClearSlots();
    }



    public void GetSaveGames()
    {

        int i = 1;

        GameObject g;

        print("SlotAnzahl: " + Data.aSaveGames.Count);
        // Saves are listed from the last entry to the first, with rows starting one step below the
        // new-save slot; with three saves, entry 2 is placed at y 0.37, entry 1 at -0.03 and entry
        // 0 at -0.43.
        for (int j = Data.aSaveGames.Count-1; j > -1; j--)
        {
            // Each entry is a '|'-separated string that needs at least four fields, since fields 1
            // to 3 are passed to the slot.
            string[] saveData = Data.aSaveGames[j].Split("|"[0]);

            g = Instantiate(saveSlotPrefab, new Vector3(0.54f, 0.77f - 0.4f * i, -7f), new Quaternion(0, 0, 0, 0)) as GameObject;

            // Prefab initialisieren
            g.GetComponent<SaveSlotFunctions>().Init(j, saveData[3] + j, saveData[1], saveData[2], true);

            // ordnungsgemäßen Parent setzen                  
            g.transform.parent = slotScrollPanel.transform;
            // Assigning parent keeps the world position, so z is set back to -7 in local space
            // afterwards.
            g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, -7f);

            i++;
        }

        g = Instantiate(newSaveGameSlotPrefab, new Vector3(0.54f, 0.77f, -7f), new Quaternion(0, 0, 0, 0)) as GameObject;

        g.gameObject.name = testArray.Count + "_Save";

        // ordnungsgemäßen Parent setzen                  
        g.transform.parent = slotScrollPanel.transform;
        g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, -7f);

    }



    public void ClearSlots()
    {

        // The extra empty object is made a child too, so the loop below destroys it along with the
        // slots; Destroy takes effect after the current frame's updates, so childCount does not
        // shrink during the loop.
        GameObject temp = new GameObject();
        temp.transform.parent = slotScrollPanel.transform;
        for (int i = 0; i < slotScrollPanel.transform.childCount; i++)
        {
            Destroy(slotScrollPanel.transform.GetChild(i).gameObject);
        }
    }
    
    // Runterscrollen +, hochscrollen - 
    public void Scroll(float direction)
    {
        print("Scroll: " + direction);

        scrollIndex += direction;

        if (scrollIndex < 0)
            scrollIndex = 0;

        // scrollIndex stays between 0 and the save count; at 2 the panel is lifted by 0.8, which
        // is two rows.
        if (scrollIndex > Data.aSaveGames.Count)
            scrollIndex = Data.aSaveGames.Count;

        slotScrollPanel.transform.position = new Vector3(slotScrollPanel.transform.position.x, 0.4f * scrollIndex, slotScrollPanel.transform.position.z);
    }




    public void NewSaveGame()
    {

    }







}
