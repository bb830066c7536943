/*
 * Sits on each safe cell; Start gives it its column and row, and ReportClick passes them to the
 * MG_Safe on MG_Object.
 */
using UnityEngine;

public class MG_Safe_Button : MonoBehaviour
{

    public GameObject MG_Object;
    private MG_Safe MG_Skript;
    private int spalte;
    private int zeile;

    public void Start()
    {
        MG_Skript = MG_Object.GetComponent<MG_Safe>();
    }

    public void ReportClick()
    {
        MG_Skript.ReportClick(spalte, zeile);
    }
    public void SetValues(int s, int z)
    {
        spalte = s;
        zeile = z;
    }
}
