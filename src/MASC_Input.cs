using UnityEngine;

/// <summary>
/// Holds no behaviour. Menu keyboard and touch input are read in MainScript.
/// </summary>
public class MASC_Input : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
