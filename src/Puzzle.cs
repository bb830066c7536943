/*
 * Lays out and tracks a tile puzzle whose current and target states are '#'-separated tile records
 * in column 3 of two Data.aObj rows. SetPuzzle parses both states. SetTiles then places the scene
 * object named by each tile id and adds a PuzzlePiece to it. Speichern takes one tile's new
 * values, writes the current state back and calls Gewinn, which fires the win action once every
 * tile matches its target.
 */
using System.Globalization;
using UnityEngine;

public class Puzzle : MonoBehaviour {

    public MainGameScript MGS;
    public bool rotation = true;
    public bool tiefe = true;
    public int startX;
    public int startY;
    public float difX = 0.5f;
    public float difY = 0.5f;
    public float floatTolerance = 0.0005f;

    public float smooth = 5;
    public float rotateTimeThreshold = 0.2f;

    public int varIndexIst;
    public int varIndexSoll;
    public int varIndexGewinn;

    /// <summary>
    /// Holds up to 20 tiles; each current record has id, x, y, z and rotation, and each target
    /// record has four fields.
    /// </summary>
    public float [,] parameterIst= new float [20,5];
    public float[,] parameterSoll = new float[20,4];
    public int anzTiles;

    public float zPos = 0.1f;

    public bool fertig;

    public Camera cam;

    public int cur2DObj = -1;

    // Use this for initialization
    public void Start () {
        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();
    }

    public void Update() {
        cur2DObj = MGS.cur2DObj;        
    }

    /// <summary>
    /// para holds three row numbers: current state, target state and win action, for example
    /// "12,13,14".
    /// </summary>
    public void SetPuzzle(string para)
    {
        string[] paras = para.Split(',');

        varIndexIst = int.Parse(paras[0]);
        string tempIst = Data.aObj[varIndexIst, 3];

        varIndexSoll = int.Parse(paras[1]);
        string tempSoll = Data.aObj[varIndexSoll, 3];

        varIndexGewinn = int.Parse(paras[2]);

        // The trailing '#' that Speichern writes is trimmed so it does not count as a tile; empty
        // fields are skipped and keep their earlier values.
        string[] tempPuzzle = tempIst.TrimEnd('#').Split('#');
        anzTiles = tempPuzzle.Length;
        for (int i = 0; i < tempPuzzle.Length; i++)
        {
            string[] temp = tempPuzzle[i].Split(',');
            for (int j = 0; j < temp.Length; j++)
            {
                if (temp[j] != "")
                {
                    parameterIst[i, j] = float.Parse(temp[j], CultureInfo.InvariantCulture);
                    // With tiefe set, zPos drops to the smallest current z, starting from 0.1.
                    if (j == 3 && tiefe)
                    {
                        if (parameterIst[i, j] < zPos)
                        {
                            zPos = parameterIst[i, j];
                        }
                    }
                }
            }
        }

        tempPuzzle = tempSoll.Split('#');
        for (int i = 0; i < tempPuzzle.Length; i++)
        {
            string[] temp = tempPuzzle[i].Split(',');
            for (int j = 0; j < temp.Length; j++)
            {
                if (temp[j] != "")
                {
                    parameterSoll[i, j] = float.Parse(temp[j], CultureInfo.InvariantCulture);
                }
            }
        }

        SetTiles();
    }
    public void SetTiles()
    {
        for (int i = 0; i < anzTiles; i++)
        {
            // The id float as text is the object name, so id 3 looks up "3"; ids with no matching
            // object are skipped.
            GameObject tempGO = GameObject.Find("" + parameterIst[i, 0]);
            if (tempGO != null)
            {
                tempGO.transform.localPosition = new Vector3(parameterIst[i, 1], parameterIst[i, 2], parameterIst[i, 3]);
                tempGO.transform.localEulerAngles = new Vector3(0, 0, parameterIst[i, 4]);

                PuzzlePiece PP = tempGO.AddComponent<PuzzlePiece>();
                PP.cam = cam;
                PP.rotation = rotation;
                PP.rotateTimeThreshold = rotateTimeThreshold;
                PP.smooth = smooth;
                // The cast truncates, so a rotation of 89.9 becomes 89.
                PP.richtung = (int)parameterIst[i, 4];
                // C# remainder keeps the sign of the left operand: with difX 0.5 and target x 1.2,
                // (0.5 - 1.2) % 0.5 gives -0.2.
                PP.xOffset = (difX - parameterSoll[i, 1]) % difX;
                PP.yOffset = (difY - parameterSoll[i, 2]) % difY;
                PP.scriptPuzzle = this;
            }
        }
    }
    /// <summary>
    /// Every tile whose id equals para1 takes the new position and rotation, then all tiles are
    /// written back, each record ending in '#'.
    /// </summary>
    public void Speichern(float para1, float para2, float para3, float para4, float para5)
    {
        string temp = "";
        for (int i = 0; i < anzTiles; i++)
        {
            if (parameterIst[i,0] == para1)
            {
                parameterIst[i, 1] = para2;
                parameterIst[i, 2] = para3;
                parameterIst[i, 3] = para4;
                parameterIst[i, 4] = para5;
            }
            temp += parameterIst[i, 0].ToString(CultureInfo.InvariantCulture) + "," + parameterIst[i, 1].ToString(CultureInfo.InvariantCulture) + "," + parameterIst[i, 2].ToString(CultureInfo.InvariantCulture) + "," + parameterIst[i, 3].ToString(CultureInfo.InvariantCulture) + "," + parameterIst[i, 4].ToString(CultureInfo.InvariantCulture) + "#";
        }
        Data.aObj[varIndexIst,3] = temp;
        Gewinn();
    }
    /// <summary>
    /// Tiles are compared by list position, so current and target must list them in the same order.
    /// z is not compared, and every rotation must be 0 within floatTolerance.
    /// </summary>
    public void Gewinn() {
        bool TF = true;
        for (int i = 0; i < anzTiles; i++)
        {
            if (unequalFloat(parameterIst[i, 0], parameterSoll[i, 0]) || unequalFloat(parameterIst[i, 1], parameterSoll[i, 1]) || unequalFloat(parameterIst[i, 2], parameterSoll[i, 2]) ||
                unequalFloat(parameterIst[i, 4], 0) )
            {
                TF = false;
            }
        }

        if (TF)
        {
            fertig = true;
            print("gewinn = " + varIndexIst + " - " + varIndexSoll + " - " + varIndexGewinn);
            print("richtig!");
            GameObject.Find("PanelInventory").GetComponent<Interpreter>().SetAction(varIndexGewinn, (int)Enums.ActionTypes.OnMouse);
        }
    }

    /// <summary>
    /// Differences within ±floatTolerance count as equal: with 0.0005, 1.0 and 1.0004 are equal,
    /// while 1.0 and 1.001 are not.
    /// </summary>
    public bool unequalFloat(float val1, float val2)
    {
        if (val1 - val2 <= floatTolerance && val1 - val2 >= -floatTolerance)
        {
            return false;
        }
        return true;
    }
    public bool equalFloat(float val1, float val2)
    {
        if (val1 - val2 <= floatTolerance && val1 - val2 >= -floatTolerance)
        {
            return true;
        }
        return false;
    }
}
