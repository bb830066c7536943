/*
 * Runs a sliding-tile lock on a ring of slots. SetLock reads the layout and settings, places each
 * piece object on its slot and attaches a LockPiece. A click on a piece calls Action, which arms a
 * drag from that slot. Update then turns cubeWinkel toward the mouse and matches its angles
 * against the slot's two directions in aPara to choose a neighbouring slot for a swap. Save writes
 * each swap back into Data.aObj, and GetWin checks three slots after every finished move.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
    public int cur2DObj = -1;
    public Camera cam;
    public MainGameScript MGS;

    /// <summary>
    /// Slot contents: entry i holds the id of the piece in slot i, or -1 when the slot is empty.
    /// Ids are also the names of the piece GameObjects.
    /// </summary>
    public int[] aMerker = new int[20];
    public int[] aMaske = new int[20];
    public int los = -1;
    public Vector3 worldPoint;
    public int varIndexMerker;
    public int varIndexGewinn;
    public int anzTiles;
    public GameObject go;
    public GameObject go2;
    public GameObject go3;

    public GameObject cubeWinkel;
    public int index;
    public int winkel = 20;

    public int win1;
    public int win2;
    public int win3;

    public int slot1;
    public int slot2;
    public int datenSlot1;
    public int datenSlot2;

    /// <summary>
    /// One row per slot: columns 0 and 1 hold the slot's x and y position, columns 2-3 and 4-5 hold
    /// the euler X/Y angle pairs that select a move, and columns 6 and 7 hold the slots those moves
    /// lead to. Only rows 0 to 7 are filled.
    /// </summary>
    public int[,] aPara = new int[10, 8];
    public string[] aObj = new string[10];

    public void Start()
    {
        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();



        cubeWinkel = GameObject.Find("CubeWinkel");

        // Row 0 leads to slot 3 for its first angle pair and to slot 5 for its second; every row i
        // follows that pattern and leads to slots (i+3) mod 8 and (i+5) mod 8.
        aPara[0, 0] = 5110;
        aPara[0, 1] = -1565;
        aPara[0, 2] = 67;
        aPara[0, 3] = 90;
        aPara[0, 4] = 67;
        aPara[0, 5] = 270;
        aPara[0, 6] = 3;
        aPara[0, 7] = 5;

        aPara[1, 0] = 6375;
        aPara[1, 1] = -2085;
        aPara[1, 2] = 67;
        aPara[1, 3] = 270;
        aPara[1, 4] = 22;
        aPara[1, 5] = 270;
        aPara[1, 6] = 4;
        aPara[1, 7] = 6;

        aPara[2, 0] = 6885;
        aPara[2, 1] = -3370;
        aPara[2, 2] = 22;
        aPara[2, 3] = 270;
        aPara[2, 4] = 338;
        aPara[2, 5] = 270;
        aPara[2, 6] = 5;
        aPara[2, 7] = 7;

        aPara[3, 0] = 6375;
        aPara[3, 1] = -4615;
        aPara[3, 2] = 338;
        aPara[3, 3] = 270;
        aPara[3, 4] = 292;
        aPara[3, 5] = 270;
        aPara[3, 6] = 6;
        aPara[3, 7] = 0;

        aPara[4, 0] = 5110;
        aPara[4, 1] = -5130;
        aPara[4, 2] = 292;
        aPara[4, 3] = 270;
        aPara[4, 4] = 292;
        aPara[4, 5] = 90;
        aPara[4, 6] = 7;
        aPara[4, 7] = 1;

        aPara[5, 0] = 3855;
        aPara[5, 1] = -4615;
        aPara[5, 2] = 292;
        aPara[5, 3] = 90;
        aPara[5, 4] = 338;
        aPara[5, 5] = 90;
        aPara[5, 6] = 0;
        aPara[5, 7] = 2;

        aPara[6, 0] = 3325;
        aPara[6, 1] = -3370;
        aPara[6, 2] = 338;
        aPara[6, 3] = 90;
        aPara[6, 4] = 22;
        aPara[6, 5] = 90;
        aPara[6, 6] = 1;
        aPara[6, 7] = 3;

        aPara[7, 0] = 3855;
        aPara[7, 1] = -2085;
        aPara[7, 2] = 22;
        aPara[7, 3] = 90;
        aPara[7, 4] = 67;
        aPara[7, 5] = 90;
        aPara[7, 6] = 2;
        aPara[7, 7] = 4;

    }




    public void Update()
    {

        cur2DObj = MGS.cur2DObj;

        if (Input.GetMouseButtonUp(0)) los = -1;


        if (los == 1)
        {

            // The mouse is projected onto z -200, the plane the pieces sit on, and cubeWinkel is
            // turned to face that point with -Z as up, so its euler angles follow the drag
            // direction.
            worldPoint = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, -200.0f));
            worldPoint.z = -200.0f;
            Quaternion rot = Quaternion.LookRotation(worldPoint - cubeWinkel.transform.position, new Vector3(0.0f, 0.0f, -1.0f));
            cubeWinkel.transform.rotation = rot;


            // No move is judged until the pointer is more than 300 units from the slot, so small
            // movements near the piece trigger nothing.
            if (Vector3.Distance(cubeWinkel.transform.position, worldPoint) > 300)
            {
                int winkelX = (int)cubeWinkel.transform.eulerAngles.x;
                int winkelY = (int)cubeWinkel.transform.eulerAngles.y;
                int merker;

                // Each angle must lie strictly within winkel of the table value; for row 0 with
                // winkel 20, the first move needs X between 47 and 87 and Y between 70 and 110.
                if ((aPara[index, 2] + winkel > winkelX) && (aPara[index, 2] - winkel < winkelX) && (aPara[index, 3] + winkel > winkelY) && (aPara[index, 3] - winkel < winkelY))
                {
                    // A swap only happens if the target slot is empty (-1) or its piece has the
                    // state "hide" in Data.aObj.
                    if (aMerker[aPara[index, 6]] == -1 || Data.aObj[aMerker[aPara[index, 6]], 3] == "hide")
                    {
                        merker = aMerker[index];
                        go2 = GameObject.Find(merker.ToString());
                        go2.GetComponent<LockPiece>().SetPos(aPara[aPara[index, 6], 0], aPara[aPara[index, 6], 1]);

                        // The dragged piece glides to the target slot, the target's content jumps
                        // straight to this slot, and only then is the target entry overwritten, so
                        // merker must keep the old id until this point.
                        aMerker[index] = aMerker[aPara[index, 6]];
                        go3 = GameObject.Find(aMerker[index].ToString());
                        if (aMerker[index] != -1) go3.transform.localPosition = new Vector3(aPara[index, 0], aPara[index, 1], go3.transform.localPosition.z);

                        aMerker[aPara[index, 6]] = merker;
                        Save();
                    }

                    // A match on the first direction ends the drag whether or not the swap was
                    // allowed, and the return keeps the second direction from also being tested.
                    los = -1;
                    return;
                }

                // When neither direction matches, los stays 1 and the test repeats each frame
                // until the angles match or the button is released.
                if ((aPara[index, 4] + winkel > winkelX) && (aPara[index, 4] - winkel < winkelX) && (aPara[index, 5] + winkel > winkelY) && (aPara[index, 5] - winkel < winkelY))
                {
                    if (aMerker[aPara[index, 7]] == -1 || Data.aObj[aMerker[aPara[index, 7]], 3] == "hide")
                    {
                        merker = aMerker[index];

                        go2 = GameObject.Find(merker.ToString());
                        go2.GetComponent<LockPiece>().SetPos(aPara[aPara[index, 7], 0], aPara[aPara[index, 7], 1]);

                        aMerker[index] = aMerker[aPara[index, 7]];
                        go3 = GameObject.Find(aMerker[index].ToString());
                        if (aMerker[index] != -1) go3.transform.localPosition = new Vector3(aPara[index, 0], aPara[index, 1], go3.transform.localPosition.z);

                        aMerker[aPara[index, 7]] = merker;

                        Save();
                    }

                    los = -1;
                }

            }
        }



    }

    public void SetLock(string para)
    {
        string[] paraParts;

        // Expects nine comma-separated integers: the Data.aObj layout row, the row passed to the
        // win action, the three winning piece ids, then slot1, datenSlot1, slot2 and datenSlot2.
        paraParts = para.Split(","[0]);

        varIndexMerker = int.Parse(paraParts[0]);
        string str = Data.aObj[varIndexMerker, 3];
        varIndexGewinn = int.Parse(paraParts[1]);
        win1 = int.Parse(paraParts[2]);
        win2 = int.Parse(paraParts[3]);
        win3 = int.Parse(paraParts[4]);
        slot1 = int.Parse(paraParts[5]);
        datenSlot1 = int.Parse(paraParts[6]);
        slot2 = int.Parse(paraParts[7]);
        datenSlot2 = int.Parse(paraParts[8]);

        string[] aMaske;

        // The layout is a '#'-separated list of piece ids, one per slot, so "4#-1#7" gives
        // anzTiles 3 with slot 1 empty. An empty entry leaves that slot's previous aMerker value.
        aMaske = str.Split("#"[0]);
        anzTiles = aMaske.Length;

        for (int i = 0; i < aMaske.Length; i++)
        {
            if (aMaske[i] != "")
            {
                aMerker[i] = int.Parse(aMaske[i]);
            }
        }

        for (int i = 0; i < anzTiles; i++)
        {
            if (aMerker[i] != -1)
            {
                go = GameObject.Find(aMerker[i].ToString());
                go.transform.localPosition = new Vector3(aPara[i, 0], aPara[i, 1], -200.0f);
                go.AddComponent<LockPiece>();
                go.GetComponent<LockPiece>().scriptLock = this;
            }

        }
    }

    public void Action(int idPara)
    {
        print("action ausgeführt");

        int merker = -1;

        for (int i = 0; i < anzTiles; i++)
        {
            if (aMerker[i] == idPara)
            {
                merker = i;
                break;
            }
        }

        // A drag is armed only for pieces whose Data.aObj column 3 reads "true". cubeWinkel is
        // moved onto that slot so its rotation is measured from there.
        if ((merker > -1) && (Data.aObj[aMerker[merker], 3] == "true"))
        {
            index = merker;
            cubeWinkel.transform.localPosition = new Vector3(aPara[index, 0], aPara[index, 1], -200.0f);
            los = 1;
        }



    }

    public void Save()
    {

        string str = "";
        for (int i = 0; i < anzTiles; i++)
        {
            str += aMerker[i] + "#";

            // The slot index now holding the piece with id slot1 or slot2 is written to column 3
            // of datenSlot1 or datenSlot2. Because of the else, a piece matching both updates only
            // datenSlot1.
            if (aMerker[i] == slot1)
            {
                Data.aObj[datenSlot1, 3] = i.ToString();
            }
            else if (aMerker[i] == slot2)
            {
                Data.aObj[datenSlot2, 3] = i.ToString();
            }
        }

        // Drops the trailing '#': slots 4, -1, 7 give "4#-1#7#" and are stored as "4#-1#7".
        str = str.Substring(0, str.Length - 1);

        Data.aObj[varIndexMerker, 3] = str;

    }

    public void GetWin()
    {
        // Winning needs piece win1 in slot 2, win2 in slot 6 and win3 in slot 0. Every finished
        // move runs this check, so the action is sent each time a move ends in that layout.
        if ((win1 == aMerker[2]) && (win2 == aMerker[6]) && (win3 == aMerker[0]))
        {
            GameObject.Find("PanelInventory").GetComponent<Interpreter>().SetAction(varIndexGewinn, (int)Enums.ActionTypes.OnMouse);
        }
    }




}
