/*
 * Runs a piece-moving puzzle on a Zeilen by Spalten grid of 0 and 1 cells, stored as a
 * '.'-separated string in column 3 of a Data.aObj row. Start looks up the Data.aObj rows named for
 * the on and off pieces and allocates the grid. Load then builds one ObjOn or ObjOff object per
 * cell. A start click and an end click from MG_Sirius_Button move a 1 between cells; the grid is
 * then saved, rebuilt from the saved string and checked against a fixed target pattern.
 */
using UnityEngine;

public class MG_Sirius : MonoBehaviour
{
    public int SiriusArrayIndex;

    public GameObject ObjOn;    
    public string ObjOnA3Name;
    public int ObjOnIndex;

    public GameObject ObjOff;
    public string ObjOffA3Name;
    public int ObjOffIndex;
    public int Spalten;
    public int Zeilen;
    public int[,] myArray;
    public GameObject[,] goArray;

    private int startZ;
    private int startS;
    private int endZ;
    private int endS;
    public int OffsetStartS;
    public int OffsetStartZ;
    public int SpaceSpalten;
    public int SpaceZeilen;

    public void Start()
    {
        // Each search takes the first matching row from Data.currentSceneIndex onward; an
        // unmatched name keeps its prior index.
        for (int i = Data.currentSceneIndex; i < Data.aObj.GetLength(0); i++)
        {
            if (Data.aObj[i, 1] == ObjOnA3Name)
            {
                ObjOnIndex = i;
                break;
            }
        }

        for (int i = Data.currentSceneIndex; i < Data.aObj.GetLength(0); i++)
        {
            if (Data.aObj[i, 1] == ObjOffA3Name)
            {
                ObjOffIndex = i;
                break;
            }
        }
        // Indexed [row, column] like MG_Coin, unlike MG_Safe.
        goArray = new GameObject[Zeilen, Spalten];
    }
    public void Load(string para)
    {
        SiriusArrayIndex = int.Parse(para);
        string[] temp = Data.aObj[SiriusArrayIndex, 3].Split('.');
        // Values are read row by row, Spalten per row, so temp must hold at least Spalten * Zeilen
        // tokens.
        myArray = new int[Zeilen, Spalten];
        int x = 0;
        int y = 0;
        for (int i = 0; i < Spalten*Zeilen; i++)
        {
            // Every cell's object is replaced, so a reload after a move rebuilds the whole grid.
            if(goArray[x,y] != null)
            {
                Destroy(goArray[x, y]);
            }
            myArray[x, y] = int.Parse(temp[i]);
            if (myArray[x,y] == 1)
            {
                goArray[x, y] = Instantiate(ObjOn);
                goArray[x, y].transform.localPosition = new Vector3(OffsetStartS + (y * SpaceSpalten), OffsetStartZ + (x * SpaceZeilen), -2);
                goArray[x, y].name = ObjOnIndex.ToString();
                // Row first, the order that MG_Sirius_Button.SetValues takes.
                goArray[x, y].GetComponent<MG_Sirius_Button>().SetValues(x, y);
            }
            else
            {
                goArray[x, y] = Instantiate(ObjOff);
                goArray[x, y].transform.localPosition = new Vector3(OffsetStartS + (y * SpaceSpalten), OffsetStartZ + (x * SpaceZeilen), -2);
                goArray[x, y].name = ObjOffIndex.ToString();
                goArray[x, y].GetComponent<MG_Sirius_Button>().SetValues(x,y);
            }

            y++;
            if (y == Spalten)
            {
                y = 0;
                x++;
            }
        } 


    }
    /// <summary>
    /// Shows or hides each existing object by its value and writes the same string Save does.
    /// </summary>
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
            if (y == Spalten)
            {
                y = 0;
                x++;
            }
        }
        Data.aObj[SiriusArrayIndex, 3] = temp.Substring(0, temp.Length - 1);
    }

    public void ReportStartClick(int spalte, int zeile)
    {
        startS = spalte;
        startZ = zeile;
    }
    public void ReportEndClick(int spalte, int zeile)
    {
        endS = spalte;
        endZ = zeile;
        // The end cell is set before the start cell is cleared, so two clicks on one cell leave it
        // 0; the end cell becomes 1 whatever the start cell held.
        myArray[endZ, endS] = 1;
        myArray[startZ, startS] = 0;

        Save();
        Load(SiriusArrayIndex.ToString());
        CheckForEnd();
    }

    public void CheckForEnd()
    {
        // Solved when these eleven cells hold 1; other cells are not checked, and the indices need
        // at least eight rows and five columns.
        if (myArray[0, 0] == 1 && myArray[1, 0] == 1 && myArray[2, 1] == 1 && myArray[2, 3] == 1 && myArray[3, 2] == 1 &&
            myArray[4, 2] == 1 && myArray[5, 2] == 1 && myArray[6, 1] == 1 && myArray[6, 3] == 1 && myArray[7, 0] == 1 &&
            myArray[7, 4] == 1)
        {
            Data.aObj[SiriusArrayIndex, 3] = "solved";
        }
    }

    public void Save()
    {

        int x = 0;
        int y = 0;
        string temp = "";

        for (int i = 0; i < Spalten * Zeilen; i++)
        {
            temp += myArray[x, y] + ".";

            y++;
            if (y == Spalten)
            {
                y = 0;
                x++;
            }
        }
        Data.aObj[SiriusArrayIndex, 3] = temp.Substring(0, temp.Length - 1);
    }


}
