/*
 * Sits on each coin object. Load and ReportEndClick give it its column and row through SetValues,
 * and the click methods pass them to the MG_Coin that Start finds on MG_Object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MG_Coin_Button : MonoBehaviour
{
    public GameObject MG_Object;
    private MG_Coin MG_Skript;
    private int spalte;
    private int zeile;

    public void Start()
    {
        MG_Skript = MG_Object.GetComponent<MG_Coin>();
    }

    public void ReportStartClick()
    {
        MG_Skript.ReportStartClick(spalte, zeile);
    }
    public void ReportEndClick()
    {
        MG_Skript.ReportEndClick(spalte, zeile);
    }
    public void SetValues(int s, int z)
    {
        spalte = s;
        zeile = z;
    }
}
