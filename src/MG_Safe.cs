/*
 * Runs a toggle puzzle on a Spalten by Zeilen grid of 0 and 1 cells, stored as a '.'-separated
 * string in column 3 of a Data.aObj row. Start creates one ObjOn object per cell. Load reads the
 * stored values and shows only the objects of cells holding 1. Each ReportClick from
 * MG_Safe_Button flips a cell and its neighbours, then redraws, saves and checks the grid; it is
 * solved when no cell holds 1.
 */
using UnityEngine;

public class MG_Safe : MonoBehaviour
{
    public int SafeArrayIndex;
    public GameObject ObjOn;
    public string ObjOnA3Name;
    public int ObjOnIndex;
    public int Spalten;
    public int Zeilen;
    public int[,] myArray;
    public GameObject[,] goArray;
    public int OffsetStartS;
    public int OffsetStartZ;
    public int SpaceSpalten;
    public int SpaceZeilen;

    public void Start()
    {
        // Takes the first row from Data.currentSceneIndex onward whose column 1 equals
        // ObjOnA3Name; if none matches, ObjOnIndex keeps its prior value.
        for (int i = Data.currentSceneIndex; i < Data.aObj.GetLength(0); i++)
        {
            if (Data.aObj[i, 1] == ObjOnA3Name)
            {
                ObjOnIndex = i;
                break;
            }
        }
        // Indexed [column, row], the reverse of MG_Coin; Load, SetField and ReportClick all use
        // this order.
        goArray = new GameObject[Spalten, Zeilen];
        for (int i = 0; i < Spalten; i++)
        {
            for (int j = 0; j < Zeilen; j++)
            {
                goArray[i, j] = Instantiate(ObjOn);
                goArray[i, j].transform.localPosition = new Vector3(OffsetStartS + (i*SpaceSpalten), OffsetStartZ + (j * SpaceZeilen), -2);
                goArray[i, j].name = ObjOnIndex.ToString();
                goArray[i, j].GetComponent<MG_Safe_Button>().SetValues(i, j);
            }
        }
    }
    public void Load(string para)
    {
        SafeArrayIndex = int.Parse(para);
        print(Data.aObj[SafeArrayIndex, 3]);
        // Needs at least Spalten * Zeilen tokens: the first Zeilen values fill column 0, the next
        // Zeilen fill column 1, and so on.
        string[] temp = Data.aObj[SafeArrayIndex, 3].Split('.');
        myArray = new int[Spalten, Zeilen];
        int x = 0;
        int y = 0;
        print("TEMP: " + temp.Length);
        for (int i = 0; i < Spalten * Zeilen; i++)
        {
            myArray[x, y] = int.Parse(temp[i]);
            // Objects are never replaced here; a value of 1 makes the object visible and any other
            // value hides it.
            if(myArray[x,y] == 1)
            {
                goArray[x, y].GetComponent<Renderer>().enabled = true;
            }
            else
            {
                goArray[x, y].GetComponent<Renderer>().enabled = false;
            }

            y++;
            if (y == Zeilen)
            {
                y = 0;
                x++;
            }
        }


    }
    public void SetField()
    {
        int x = 0;
        int y = 0;
        string temp = "";

        for (int i = 0; i < Spalten * Zeilen; i++)
        {
            if (myArray[x, y] == 1)
            {
                goArray[x, y].GetComponent<Renderer>().enabled = true;
            }
            else
            {
                goArray[x, y].GetComponent<Renderer>().enabled = false;
            }
            temp += myArray[x, y] + ".";

            y++;
            if (y == Zeilen)
            {
                y = 0;
                x++;
            }
        }
        Data.aObj[SafeArrayIndex, 3] = temp.Substring(0, temp.Length - 1);
    }

    /// <summary>
    /// Flips the clicked cell and each orthogonal neighbour inside the grid, and any value other
    /// than 1 becomes 1. A corner click changes three cells, an edge click four and an inner click
    /// five.
    /// </summary>
    public void ReportClick(int spalte, int zeile)
    {
        if (myArray[spalte, zeile] == 1)
        {
            myArray[spalte, zeile] = 0;
        }
        else {
            myArray[spalte, zeile] = 1;
        }

        if (zeile - 1 > -1)
        {
            if (myArray[spalte, zeile - 1] == 1)
            {
                myArray[spalte, zeile - 1] = 0;
            }
            else {
                myArray[spalte, zeile - 1] = 1;
            }
        }

        if (spalte - 1 > -1)
        {
            if (myArray[spalte - 1, zeile] == 1)
            {
                myArray[spalte - 1, zeile] = 0;
            }
            else {
                myArray[spalte - 1, zeile] = 1;
            }
        }
        if (zeile + 1 < Zeilen)
        {
            if (myArray[spalte, zeile + 1] == 1)
            {
                myArray[spalte, zeile + 1] = 0;
            }
            else {
                myArray[spalte, zeile + 1] = 1;
            }
        }
        if (spalte + 1 < Spalten)
        {
            if (myArray[spalte + 1, zeile] == 1)
            {
                myArray[spalte + 1, zeile] = 0;
            }
            else {
                myArray[spalte + 1, zeile] = 1;
            }
        }
        // Redraw and save come before the check so that "solved" replaces the saved values.
        SetField();
        CheckForEnd();
    }
    /// <summary>
    /// Stops at the first cell holding 1, so only a grid with no 1 anywhere counts as solved.
    /// </summary>
    public void CheckForEnd() {

        bool solved = true;
        int x = 0;
        int y = 0;

        for (int i = 0; i < Spalten * Zeilen; i++)
        {
            if (myArray[y, x] == 1)
            {
                solved = false;
                break;
            }
            x++;
            if (x == Zeilen)
            {
                x = 0;
                y++;
            }
        }
        if (solved)
        {
            Data.aObj[SafeArrayIndex, 3] = "solved";
        }
    }



}
