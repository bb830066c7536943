using UnityEngine;

/// <summary>
/// The minigame close-ups of the sample game: a cabinet with one close-up per minigame. Each
/// close-up is a 2D scene seen through an orthographic camera and holds what its minigame looks
/// up: the "CloseUp" object with MG_Coin, MG_Safe or MG_Sirius and the pieces they copy, Puzzle or
/// Lock on SceneInfos with the "CubeWinkel" pivot, or the "pinInput" text of the keypad. The pieces
/// a minigame copies are rows of the scene; their objects are held out of the scene as prefabs.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Called by BuildRoom with the room's scene name; adds nothing to other rooms.
    /// </summary>
    static void BuildMinigames(string unityScene, int sceneRow, SceneInfos si, Camera cam)
    {
        switch (unityScene)
        {
            case "Minigames":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                break;
            case "CoinCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                BuildCoins();
                break;
            case "SafeCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                BuildSafe();
                break;
            case "StarCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                BuildStars();
                break;
            case "TileCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                BuildTiles(si, cam);
                break;
            case "LockCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(5105, -3348, -1000), 2400);
                BuildLock(si, cam);
                break;
            case "PinCloseUp":
                CloseUp(sceneRow, si, cam, new Vector3(0, 1, -10), 6);
                BuildKeypad();
                break;
        }
    }

    /// <summary>
    /// A close-up without the player, seen flat; the combination rows of the scene are no
    /// objects of it.
    /// </summary>
    static void CloseUp(int sceneRow, SceneInfos si, Camera cam, Vector3 position, float size)
    {
        si.isCloseUp = true;
        cam.orthographic = true;
        cam.orthographicSize = size;
        cam.transform.position = position;
        for (int row = sceneRow + 1; row < Data.aObj.GetLength(0) && Data.aObj[row, 0] != null && Data.aObj[row, 0] != "0"; row++)
        {
            if (Data.aObj[row, 0] == "20" || Data.aObj[row, 0] == "21")
            {
                GameObject go = Built(Data.aObj[row, 1]);
                if (go != null)
                {
                    building.Remove(go);
                    Object.DestroyImmediate(go);
                }
            }
        }
    }

    /// <summary>
    /// The object of the row named NAME taken out of the scene as a prefab of SIZE, which the
    /// minigame copies for each of its cells.
    /// </summary>
    static GameObject Prefab(string name, float size)
    {
        GameObject go = Built(name);
        building.Remove(go);
        go.transform.parent = null;
        go.isAsset = true;
        go.transform.localScale = new Vector3(size, size, 1);
        return go;
    }

    static GameObject CoinPrefab(string name, GameObject closeUp)
    {
        GameObject coin = Prefab(name, 1.6f);
        coin.AddComponent<MG_Coin_Button>().MG_Object = closeUp;
        return coin;
    }

    /// <summary>
    /// Coins: a 4x4 grid, first row at the top, two units apart.
    /// </summary>
    static void BuildCoins()
    {
        GameObject closeUp = Make("CloseUp");
        MG_Coin mg = closeUp.AddComponent<MG_Coin>();
        mg.Coin1_Name = "CoinA";
        mg.Coin1 = CoinPrefab("CoinA", closeUp);
        mg.Coin2_Name = "CoinB";
        mg.Coin2 = CoinPrefab("CoinB", closeUp);
        mg.Coin3_Name = "CoinC";
        mg.Coin3 = CoinPrefab("CoinC", closeUp);
        mg.Coin4_Name = "CoinD";
        mg.Coin4 = CoinPrefab("CoinD", closeUp);
        mg.Spalten = 4;
        mg.Zeilen = 4;
        mg.OffsetStartS = -3;
        mg.SpaceSpalten = 2;
        mg.OffsetStartZ = 4;
        mg.SpaceZeilen = -2;
    }

    /// <summary>
    /// Safe: a 3x3 grid of lights, first row at the top.
    /// </summary>
    static void BuildSafe()
    {
        GameObject closeUp = Make("CloseUp");
        MG_Safe mg = closeUp.AddComponent<MG_Safe>();
        mg.ObjOnA3Name = "SafeLight";
        mg.ObjOn = Prefab("SafeLight", 1.6f);
        mg.ObjOn.AddComponent<MG_Safe_Button>().MG_Object = closeUp;
        // Every light starts dark; setSafeMGArray lights them.
        mg.ObjOn.GetComponent<Renderer>().enabled = false;
        mg.Spalten = 3;
        mg.Zeilen = 3;
        mg.OffsetStartS = -2;
        mg.SpaceSpalten = 2;
        mg.OffsetStartZ = 3;
        mg.SpaceZeilen = -2;
    }

    /// <summary>
    /// Stars: 8 rows of 5 cells, first row at the top, lit and empty cells from two rows.
    /// </summary>
    static void BuildStars()
    {
        GameObject closeUp = Make("CloseUp");
        MG_Sirius mg = closeUp.AddComponent<MG_Sirius>();
        mg.ObjOnA3Name = "StarOn";
        mg.ObjOn = Prefab("StarOn", 0.8f);
        mg.ObjOn.AddComponent<MG_Sirius_Button>().MG_Object = closeUp;
        mg.ObjOffA3Name = "StarOff";
        mg.ObjOff = Prefab("StarOff", 0.8f);
        mg.ObjOff.AddComponent<MG_Sirius_Button>().MG_Object = closeUp;
        mg.Spalten = 5;
        mg.Zeilen = 8;
        mg.OffsetStartS = -2;
        mg.SpaceSpalten = 1;
        mg.OffsetStartZ = 4;
        mg.SpaceZeilen = -1;
    }

    /// <summary>
    /// Tiles: the tile rows' objects, laid out by setPuzzle on a grid of one unit.
    /// </summary>
    static void BuildTiles(SceneInfos si, Camera cam)
    {
        Puzzle puzzle = si.gameObject.AddComponent<Puzzle>();
        puzzle.cam = cam;
        puzzle.difX = 1;
        puzzle.difY = 1;
    }

    /// <summary>
    /// Ring lock: the ring rows' objects, placed in the lock's slots by setLock, and the pivot
    /// that follows the drag.
    /// </summary>
    static void BuildLock(SceneInfos si, Camera cam)
    {
        Lock lockScript = si.gameObject.AddComponent<Lock>();
        lockScript.cam = cam;
        Make("CubeWinkel");
        foreach (string name in new string[] { "Ring1", "Ring2", "Ring3", "Ring4", "Ring5", "Ring6", "Ring7", "Gap" })
        {
            Built(name).transform.localScale = new Vector3(500, 500, 1);
        }
        GameObject back = Built("Back");
        back.transform.position = new Vector3(2300, -1500, -200);
        back.transform.localScale = new Vector3(500, 500, 1);
    }

    /// <summary>
    /// Keypad: the key rows' objects laid out as a phone's keys, and the display above them.
    /// </summary>
    static void BuildKeypad()
    {
        string[] keys = { "Key1", "Key2", "Key3", "Key4", "Key5", "Key6", "Key7", "Key8", "Key9", "KeyDel", "Key0", "KeyOK" };
        for (int i = 0; i < keys.Length; i++)
        {
            GameObject key = Built(keys[i]);
            key.transform.position = new Vector3(-1.5f + (i % 3) * 1.5f, 3 - (i / 3) * 1.5f, 0);
            key.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        }
        GuiText("pinInput", 0.5f, 0.85f);
    }
}
