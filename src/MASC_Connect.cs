using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Text;

/// <summary>
/// Data element that downloads the screenplay and localisation text files, saves them locally and
/// triggers a reload of the game data.
/// </summary>
public class MASC_Connect : MASC_DataElement
{

    public string url;      //URL von wo der script heruntergeladen werden soll
    public string urlLoca;
    public string fileName; //filename für script
    public string fileNameLoca; //filename für loca
    public WWW w;   //www class

    /*the indexes corresponds to the index of the function inside the fct. array*/
    public override void SetData()
    {
        // Rebuilt on every call; entry positions must match the function indexes used by
        // ExecuteRoutine.
        dataList = new System.Collections.ArrayList();
        dataList.Add("...");
        dataList.Add(Data.screenplayVersion);
        dataList.Add(Data.locaVersion);
        dataList.Add(CData.enableEditorBreak);
        dataList.Add(CData.gameStateManager.gameState);
    }

    //execute the function at the given index
    public override void ExecuteRoutine(int fktIndex, ArrayList parameter)
    {       
        print("ExecuteRoutine");
        switch (fktIndex)
        {
            case 0:
                print("BoxR01");
                print("EditorBreak");
                // Only a bool parameter switches editor mode; any other type leaves both flags
                // unchanged.
                if(parameter[0].GetType() == typeof(bool))
                {
                    CData.editorMode = (bool)parameter[0];
                    CData.enableEditorBreak = (bool)parameter[0];
                }
                break;
            // Index 1 has no routine; indexes without a case are ignored.
            case 2:
                print("DownloadScript");
                StartCoroutine(DownloadScreenplay());
                break;
            case 3:
                print("DownloadLoca");
                StartCoroutine(DownloadLoca());
                break;
        }
    }


    //Download-Coroutine für Screenplay
    public IEnumerator DownloadScreenplay()
    {
        
        WWW screenplay = new WWW(url);
        // Yielding the WWW object suspends the coroutine until the request completes. A failed
        // download keeps the saved file. Both downloads share w, so it is set only when done.
        yield return screenplay;
        if (screenplay.error != null) yield break;
        w = screenplay;

        DownloadFile();
    }

    //Download-Coroutine für Loca
    public IEnumerator DownloadLoca()
    {
        
        WWW loca = new WWW(urlLoca);
        yield return loca;
        if (loca.error != null) yield break;
        w = loca;

        DownloadFileLoca();
    }

    
    public void DownloadFile()
    {

        // The downloaded bytes are decoded as UTF-16, so the server file must be UTF-16 encoded.
        string text = new UnicodeEncoding().GetString(w.bytes); //UTF-16
        
        string fPath = "";


        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            // Strips the trailing "Assets" (5 characters) from dataPath, then goes up one more
            // folder, e.g. "C:/Game/Proj/Assets" becomes "C:/Game/Documents/".
            fPath = Application.dataPath.Substring(0, Application.dataPath.Length-5); //output folder path
            fPath = fPath.Substring(0, fPath.LastIndexOf('/')) + "/Documents/";

        }
        else
        {
            fPath = Application.persistentDataPath + "/";
        }
               
        if (!System.IO.Directory.Exists(fPath))
            System.IO.Directory.CreateDirectory(fPath);

        // Overwrites any earlier file of the same name.
        System.IO.File.WriteAllText(fPath + fileName + ".txt", text, Encoding.Unicode);

        UpdateScreenplay();
    }
    

    public void DownloadFileLoca()
    {

        string text = new UnicodeEncoding().GetString(w.bytes); //UTF-16


        string fPath = "";


        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
        {
            fPath = Application.dataPath.Substring(0, Application.dataPath.Length-5); //output folder path
            fPath = fPath.Substring(0, fPath.LastIndexOf('/')) + "/Documents/";
        }
        else
        {
            fPath = Application.persistentDataPath + "/";
        }

        if (!System.IO.Directory.Exists(fPath))
            System.IO.Directory.CreateDirectory(fPath);

        System.IO.File.WriteAllText(fPath + fileNameLoca + ".txt", text);
        // Reloads the screenplay and the localisation alike after saving.
        UpdateScreenplay();
    }


    //die geladenen Dateien im Spiel neu laden
    public void UpdateScreenplay()
    {

        // Throws if no object named "Loading" with a Loading component exists in the scene.
        GameObject.Find("Loading").GetComponent<Loading>().UpdateScreenplay();
        MASC_Global.NewDataAllocation();
    }
}
