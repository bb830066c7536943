/*
 * Sits on each Sirius cell. SetValues takes the row first and then the column, and both click
 * methods pass column and row to the MG_Sirius on MG_Object.
 */
using UnityEngine;

public class MG_Sirius_Button : MonoBehaviour
{
    public GameObject MG_Object;
    private MG_Sirius MG_Skript;
    private int spalte;
    private int zeile;

    public void Start()
    {
        MG_Skript = MG_Object.GetComponent<MG_Sirius>();
    }

    public void ReportStartClick()
    {
        MG_Skript.ReportStartClick(spalte, zeile);
    }
    public void ReportEndClick()
    {
        MG_Skript.ReportEndClick(spalte, zeile);
    }
    public void SetValues(int z, int s)
    {
        spalte = s;
        zeile = z;
    }
}
