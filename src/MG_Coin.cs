/*
 * Runs a coin-swapping puzzle on a Zeilen by Spalten grid. The layout is stored as a '-'-separated
 * string in column 3 of a Data.aObj row. Start resolves the four coin names to Data.aObj row
 * numbers and allocates the grid, so it must run before Load, which builds the coin objects from
 * the stored string. MG_Coin_Button reports a start click and then an end click; the end click
 * swaps the two coins, saves the layout and tests for a win. Each coin object's name holds its
 * coin's row number, and Save and CheckForEnd read the grid from those names.
 */
using UnityEngine;

public class MG_Coin : MonoBehaviour
{
    private GameObject[,] goArray;
    /// <summary>
    /// Row of Data.aObj whose column 3 holds this puzzle's layout; it is set by Load and used by
    /// Save and CheckForEnd.
    /// </summary>
    public int CoinArrayIndex;

    public GameObject Coin1;
    public string Coin1_Name;
    public int Coin1_Name_Index;

    public GameObject Coin2;
    public string Coin2_Name;
    public int Coin2_Name_Index;

    public GameObject Coin3;
    public string Coin3_Name;
    public int Coin3_Name_Index;

    public GameObject Coin4;
    public string Coin4_Name;
    public int Coin4_Name_Index;

    public int Spalten;
    public int Zeilen;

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
        // Searches from Data.currentSceneIndex to the last row. A row that repeats a name also
        // counts toward the four hits and overwrites the earlier index, and a name that is never
        // found keeps its prior value.
        for(int i = Data.currentSceneIndex, hit = 0; i < Data.aObj.GetLength(0); i++)
        {
            if (Data.aObj[i, 1] == Coin1_Name)
            {
                Coin1_Name_Index = i;
                hit++;
            }
            else if(Data.aObj[i, 1] == Coin2_Name)
            {
                Coin2_Name_Index = i;
                hit++;
            }
            else if(Data.aObj[i, 1] == Coin3_Name)
            {
                Coin3_Name_Index = i;
                hit++;
            }
            else if(Data.aObj[i, 1] == Coin4_Name)
            {
                Coin4_Name_Index = i;
                hit++;
            }

            if (hit == 4)
            {
                break;
            }
        }
        
        // Rows come first, then columns, matching the [x, y] order that Load and Save walk in.
        goArray = new GameObject[Zeilen, Spalten];
    }
    public void Load(string para)
    {
        CoinArrayIndex = int.Parse(para);
        // The split must yield at least Spalten * Zeilen tokens, or temp[i] throws.
        string[] temp = Data.aObj[CoinArrayIndex, 3].Split('-');
        int x = 0;
        int y = 0;

        // Walks the grid row by row: y counts columns and wraps to the next row x when it reaches
        // Spalten, so on a 4 by 4 grid token 5 lands at x = 1, y = 1.
        for (int i = 0; i < Spalten * Zeilen; i++)
        {
            // An empty token, as between two dashes, leaves the cell's current object in place and
            // only advances the position.
            if (temp[i] == "")
            {
                y++;
                if(y == Spalten)
                {
                    y = 0;
                    x++;
                }
                continue;
            }
            if(goArray[x,y] != null)
            {
                Destroy(goArray[x, y]);
            }
            // Any token that matches none of the first three indices gets Coin4.
            if(int.Parse(temp[i]) == Coin1_Name_Index)
            {
                goArray[x, y] = Instantiate(Coin1);
                // The name carries the coin's row number, which is what Save writes and
                // CheckForEnd adds up.
                goArray[x, y].name = Coin1_Name_Index.ToString();
            }
            else if (int.Parse(temp[i]) == Coin2_Name_Index)
            {
                goArray[x, y] = Instantiate(Coin2);
                goArray[x, y].name = Coin2_Name_Index.ToString();

            }
            else if (int.Parse(temp[i]) == Coin3_Name_Index)
            {
                goArray[x, y] = Instantiate(Coin3);
                goArray[x, y].name = Coin3_Name_Index.ToString();

            }
            else
            {
                goArray[x, y] = Instantiate(Coin4);
                goArray[x, y].name = Coin4_Name_Index.ToString();
            }
            // Columns spread along x and rows along y: with OffsetStartS = 1 and SpaceSpalten = 2,
            // column y = 3 sits at x = 7.
            goArray[x, y].transform.localPosition = new Vector3(OffsetStartS + (y * SpaceSpalten), OffsetStartZ + (x * SpaceZeilen), -2);
            // Column is passed first and row second, the order that MG_Coin_Button.SetValues
            // takes.
            goArray[x, y].GetComponent<MG_Coin_Button>().SetValues(y, x);
            y++;
            if (y == Spalten)
            {
                y = 0;
                x++;
            }

        }
    }

    public void ReportStartClick(int spalte, int zeile)
    {
        startS = spalte;
        startZ = zeile;
        print("Start ausgeführt");
    }
    public void ReportEndClick(int spalte, int zeile)
    {
        endS = spalte;
        endZ = zeile;
        // Reads the end coin's number before its object is replaced below, because the start cell
        // needs that number afterwards.
        int temp = int.Parse(goArray[endZ, endS].name);

        // The end cell is rebuilt with the start cell's coin type but keeps its own position and
        // grid coordinates.
        if (int.Parse(goArray[startZ, startS].name) == Coin1_Name_Index)
        {
            Destroy(goArray[endZ, endS]);
            goArray[endZ, endS] = Instantiate(Coin1);
            goArray[endZ, endS].name = Coin1_Name_Index.ToString();
        }
        else if (int.Parse(goArray[startZ, startS].name) == Coin2_Name_Index)
        {
            Destroy(goArray[endZ, endS]);
            goArray[endZ, endS] = Instantiate(Coin2);
            goArray[endZ, endS].name = Coin2_Name_Index.ToString();

        }
        else if (int.Parse(goArray[startZ, startS].name) == Coin3_Name_Index)
        {
            Destroy(goArray[endZ, endS]);
            goArray[endZ, endS] = Instantiate(Coin3);
            goArray[endZ, endS].name = Coin3_Name_Index.ToString();

        }
        else
        {
            Destroy(goArray[endZ, endS]);
            goArray[endZ, endS] = Instantiate(Coin4);
            goArray[endZ, endS].name = Coin4_Name_Index.ToString();
        }
        goArray[endZ, endS].transform.localPosition = new Vector3(OffsetStartS + (endS * SpaceSpalten), OffsetStartZ + (endZ * SpaceZeilen), -2);
        goArray[endZ, endS].GetComponent<MG_Coin_Button>().SetValues(endS, endZ);

        // The start cell then receives the coin the end cell held, completing the swap; when both
        // clicks hit the same cell, that cell ends as it started.
        if (temp == Coin1_Name_Index)
        {
            Destroy(goArray[startZ, startS]);
            goArray[startZ, startS] = Instantiate(Coin1);
            goArray[startZ, startS].name = Coin1_Name_Index.ToString();
        }
        else if (temp == Coin2_Name_Index)
        {
            Destroy(goArray[startZ, startS]);
            goArray[startZ, startS] = Instantiate(Coin2);
            goArray[startZ, startS].name = Coin2_Name_Index.ToString();

        }
        else if (temp == Coin3_Name_Index)
        {
            Destroy(goArray[startZ, startS]);
            goArray[startZ, startS] = Instantiate(Coin3);
            goArray[startZ, startS].name = Coin3_Name_Index.ToString();

        }
        else
        {
            Destroy(goArray[startZ, startS]);
            goArray[startZ, startS] = Instantiate(Coin4);
            goArray[startZ, startS].name = Coin4_Name_Index.ToString();
        }
        goArray[startZ, startS].transform.localPosition = new Vector3(OffsetStartS + (startS * SpaceSpalten), OffsetStartZ + (startZ * SpaceZeilen), -2);
        goArray[startZ, startS].GetComponent<MG_Coin_Button>().SetValues(startS, startZ);

        // Saving comes before the check so that a "solved" written by CheckForEnd replaces the
        // layout.
        Save();
        CheckForEnd();
    }

    /// <summary>
    /// Joins every cell's name row by row with '-' and drops the trailing dash, so a 2 by 2 grid
    /// named 5, 6, 7, 8 is stored as "5-6-7-8". Every cell must hold an object, since each name is
    /// read.
    /// </summary>
    public void Save()
    {
        int x = 0;
        int y = 0;
        string temp = "";

        for (int i = 0; i < Spalten*Zeilen; i++) {
            temp += goArray[x, y].name + "-";
            y++;
            if (y == Spalten)
            {
                y = 0;
                x++;
            }
        }
        Data.aObj[CoinArrayIndex, 3] = temp.Substring(0, temp.Length - 1);
    }
    public void CheckForEnd()
    {
        // Target line sum is one of each coin: with numbers 10, 11, 12 and 13, every checked line
        // must add up to 46.
        int temp = Coin1_Name_Index + Coin2_Name_Index + Coin3_Name_Index + Coin4_Name_Index;

        print(temp);
        bool hit = true;
        // For each hi, column hi over rows 0 to 3 and row hi over columns 0 to 3 are summed. The
        // fixed indices 0 to 3 need at least four rows and four columns, and the first failing
        // line ends the loop.
        for (int hi = 0; hi < Spalten; hi++)
        {
            if(int.Parse(goArray[0, hi].name) + int.Parse(goArray[1, hi].name) + int.Parse(goArray[2, hi].name) + int.Parse(goArray[3, hi].name) != temp)
            {
                hit = false;
                print("Spalte:" + hi);
                break;
            }
            if (int.Parse(goArray[hi, 0].name) + int.Parse(goArray[hi, 1].name) + int.Parse(goArray[hi, 2].name) + int.Parse(goArray[hi, 3].name) != temp)
            {
                hit = false;
                print("Zeile:" + hi);
                break;
            }
        }

        if (int.Parse(goArray[0, 0].name) + int.Parse(goArray[1, 1].name) + int.Parse(goArray[2, 2].name) + int.Parse(goArray[3, 3].name) != temp)
        {
            hit = false;
            print("Dia1");
        }

        // Other diagonal, from row 0 column 3 down to row 3 column 0.
        if (int.Parse(goArray[0, 3].name) + int.Parse(goArray[1, 2].name) + int.Parse(goArray[2, 1].name) + int.Parse(goArray[3, 0].name) != temp)
        {
            hit = false;
            print("Dia2");
        }

        // Only when every line matched is the stored layout replaced by the marker "solved".
        if (hit)
        {
            Data.aObj[CoinArrayIndex, 3] = "solved";
            print("solved");
        }
    }
}
