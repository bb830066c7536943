/*
 * Starts the game once the main game script, inventory and interpreter report ready. In editor
 * mode it loads the scene in CData.SceneToLoad if a matching Data.aObj row exists, and otherwise
 * the main-menu row found in Start. Outside editor mode it loads the main-menu row directly. Rows
 * are matched by scene name in column 2 and handed to the interpreter as their index in string
 * form.
 */
using UnityEngine;

public class MenuLoader : MonoBehaviour
{
    public MainGameScript MGS;
    public Inventory inventory;
    public Interpreter interpreter;
    public string videoScene;
    public bool loaded;
   
    
    private string cEditorPrefPreviousScene = "SceneAutoLoader.PreviousScene";
    private string cEditorPrefEditorMode = "SceneAutoLoader.EditorMode";

    public void Start()
    {
        // Data.aObj.Length counts every cell, so dividing by 16 gives the row count; if several
        // rows match, the last one wins.
        for (int i = 0; i < Data.aObj.Length / 16; i++)
        {
            if (Data.aObj[i, 2] == Data.gameData.mainMenuScene)                 // hier wird nach der Szene für das Intro-Video gesucht
            {
                videoScene = i.ToString();
            }
        }

        MGS = GameObject.Find("Main").GetComponent<MainGameScript>();
        inventory = GameObject.Find("PanelInventory").GetComponent<Inventory>();
        interpreter = GameObject.Find("PanelInventory").GetComponent<Interpreter>();
    }

    public void Update()
    {
        // The loaded flag makes this start-up run only once, on the first frame where all three
        // components are ready.
        if (MGS.ready && inventory.ready && interpreter.ready && !loaded)
        {
            loaded = true;
            print("Loaded");
            if(CData.editorMode)
            {
                print("EditorMode");
                string sceneName = CData.SceneToLoad;
                print(sceneName);
                int lastSlash = sceneName.LastIndexOf("/");
                // Strips the folder and the last six characters, e.g. "Assets/Scenes/Level1.unity"
                // becomes "Level1"; a name without a slash keeps everything from index 0.
                sceneName = sceneName.Substring(lastSlash + 1, sceneName.Length - lastSlash - 1 - 6);
                
                int index = 0;
                // For the three start-up scenes, index stays 0, so the loop is skipped and they
                // fall through to the main-menu row below.
                if (sceneName!="Intro" && sceneName!=Data.gameData.gameInitializeScene && sceneName != Data.gameData.mainMenuScene)
                {
                    index = Data.aObj.Length / 16;                          // Intro wird übersprungen!!
                }

                for (int i = 0; i < index; i++)
                {
                    if (Data.aObj[i, 2] == sceneName)
                    {
                        Data.menu = false;
                        MGS.playMode = true;
                        Data.UpdateLocaData();
                        interpreter.LoadScene(i.ToString());
                        return;
                    }
                }

                // Unlike a matched scene, this path hides the whole interface before loading.
                Data.UpdateLocaData();
                CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Everything, true);
                interpreter.LoadScene(videoScene);

            }
            else
            {
                // If no row names the main-menu scene, nothing is loaded and loaded stays true, so
                // there is no retry.
                int rowCount = Data.aObj.Length / 16;

                for (int i = 0; i < rowCount; i++)
                {
                    if (Data.aObj[i, 2] == Data.gameData.mainMenuScene)
                    {
                        Data.menu = false;
                        MGS.playMode = true;
                        Data.UpdateLocaData();
                        CData.interfaceManager.Hide(InterfaceManager_Base.HideStage.Everything, true);
                        interpreter.LoadScene(i.ToString());
                        return;
                    }
                }
            }
        }
    }
}
