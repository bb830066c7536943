using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Static hub for the open speech and graphics bundles, the LocaObject registry and the save string
/// of language choices.
/// </summary>
public class LocalizationManager : MonoBehaviour

{
	public static LocaManagerEdit locaManager;//this manager handles the selection of the in game language
	public static List<LocaObject> objects;//to access ALL LocaObjects available in the entire game
    public static List<LocaObject> permanentObjects = new List<LocaObject>();
	public static string activeSpeechBundleShort;//unity file name of the speech bundle
	public static	AssetBundle locaSpeechBundle;//the actual bundle file of speech
	public static string activeGraphicBundleShort;//unity file name of the graphics bundle
	public static	AssetBundle locaGraphicsBundle;//the actual bundle file of the graphics
	public static	bool chosenNotReadyLanguage = false;//not used
	public static bool blockLoadingOfAssetBundle = false;//block autoloading of bundles..done when the user selects a new language etc.
	public static AssetBundleCreateRequest bundleRequest;//handles progress and async loading of bundles..is set to null after load complete

	/// <summary>
	/// Called from LocaManagerEdit.Awake, so the list exists before any LocaObject.Start adds to
	/// it.
	/// </summary>
	public static void ClearObjects()
	{
		objects = new List<LocaObject>();//clear old references for fresh start
	}

	/// <summary>
	/// The speech load may only start here; when it runs async, ActionAfterAssetBundleLoaded fires
	/// later from LocaManagerEdit.Update.
	/// </summary>
	public static void LoadLocaData()
	{
		LoadSpeechBundle();//load german or english bundle
        LoadLocaText();		//load the textlines of the language
		UpdateObjects();//apply english/german pictures to lo.ca.objects.

        //also load invenory items now if the bundle is ready; used on game continues
        if(Data.gameData.episodicalSplitted && locaManager.IsNotNone("speech"))
		{
			Data.MGS.interpreter.StartCoroutine("LoadInvBundle");
		}
    }


    /// <summary>
    /// Asset names carry a .wav suffix; returns null while no speech bundle has been opened.
    /// </summary>
    public static AudioClip GetSpeechClip(string path)
    {
        if (locaSpeechBundle == null)
        {
            Debug.Log("No SpeechPack Loaded");
            return null;
        }
        return locaSpeechBundle.LoadAsset<AudioClip>(path + ".wav");
    }

	public static Texture2D GetLocaTexture(string path)
	{
		if(locaGraphicsBundle == null)
		{
			Debug.Log("No Graphics Bundle");
			return null;
		}
        Debug.Log(path + ".PNG");
        // Textures inside the graphics bundle are looked up with a .PNG suffix.
        return locaGraphicsBundle.LoadAsset<Texture2D>(path + ".PNG");
	}

	public static void UnblockAndLoadSpeechBundle()
	{
		blockLoadingOfAssetBundle = false;
		LoadSpeechBundle();
	}

	public static void LoadSpeechBundle()//loads for both voiceover and inventory item graphics
	{

		if(blockLoadingOfAssetBundle)
		{
			Debug.Log("[Load Bundle]: Loading of AssetBundle blocked");
			return;
		}

		string TargetBundleShort = locaManager.GetContentPath("speech");

		// No speech directory (None or unlisted language): nothing to load, but waiting listeners
		// still run.
		if(TargetBundleShort.Trim() == "")// Default 
		{
			locaManager.ActionAfterAssetBundleLoaded();
			return;
		}

		// Only a changed directory reloads; Unload(true) also destroys assets already taken from
		// the old bundle.
		if(activeSpeechBundleShort != TargetBundleShort)
		{
			if(locaSpeechBundle != null)
            {
				locaSpeechBundle.Unload(true);
            }
			// A request still pending for another directory gives up its bundle too.
			if(bundleRequest != null && bundleRequest.assetBundle != null)
			{
				bundleRequest.assetBundle.Unload(true);
			}

			activeSpeechBundleShort = TargetBundleShort;
			Debug.Log("[Load Bundle]: " + Application.streamingAssetsPath + "/locaspeech." + TargetBundleShort);
			// LocaManagerEdit.Update polls this request, opens the bundle and fires the listeners.
			bundleRequest = AssetBundle.LoadFromFileAsync(Application.streamingAssetsPath + "/locaspeech." + TargetBundleShort); // LOAD ASYNC
			
		}
        // While the request for this directory is pending, LocaManagerEdit.Update fires the
        // listeners once it has opened the bundle.
        else if(bundleRequest == null)
        {
		
			Debug.Log("[Load Bundle]: " + TargetBundleShort + " already loaded");
			locaManager.ActionAfterAssetBundleLoaded();
			
        }
		
	}

	/// <summary>
	/// Call only once bundleRequest is done; bundleRequest must not be null.
	/// </summary>
	public static void OpenLoadedBundle()
	{
		locaSpeechBundle = bundleRequest.assetBundle;
		
	}

	/// <summary>
	/// Synchronous load of streamingAssets "/locagraphic.&lt;graphic directory&gt;", reloaded only
	/// when the directory changes.
	/// </summary>
	public static void LoadGraphicsBundle()
	{
		
		string TargetBundleShort = locaManager.GetContentPath("graphic");

		if(activeGraphicBundleShort != TargetBundleShort)
		{
			if(locaGraphicsBundle != null)
			{
				locaGraphicsBundle.Unload(true);
			}

			activeGraphicBundleShort = TargetBundleShort;
			Debug.Log("[Load Bundle]: " + Application.streamingAssetsPath + "/locagraphic." + TargetBundleShort);
			locaGraphicsBundle = AssetBundle.LoadFromFile(Application.streamingAssetsPath + "/locagraphic." + TargetBundleShort);

		}
		else
		{

			Debug.Log("[Load Bundle]: " + TargetBundleShort + "already loaded");

		}
	}

	public static void UpdateObjects()
	{
		// Requires ClearObjects to have run, or objects is null.
		foreach(LocaObject o in objects)
		{
			o.LoadGraphic();
		}

		// Permanent objects outlive ClearObjects, so destroyed entries (Unity null) are skipped.
		foreach(LocaObject o in permanentObjects)
		{
			if(o != null) o.LoadGraphic();
		}
		
		// Frees textures the previous language no longer uses.
		Resources.UnloadUnusedAssets();
		MoreAppsOverall.UpdateLanguage();

	}
	public static string[] LoadLocaText()
	{

            // Reads Resources "Screenplays/loca_<text directory>", or in its place the texts
            // downloaded into the data folder as "loca_<text directory>.txt". Splitting on '\n'
            // alone keeps '\r' in CRLF files: "a\r\nb" gives "a\r" and "b".
            TextAsset myTextFile = (TextAsset)Resources.Load("Screenplays/loca_" + locaManager.GetContentPath("text"),typeof(TextAsset));
            string downloaded = Application.persistentDataPath + "/loca_" + locaManager.GetContentPath("text") + ".txt";
            string s = System.IO.File.Exists(downloaded) ? System.IO.File.ReadAllText(downloaded) : System.Text.Encoding.UTF8.GetString(myTextFile.bytes);

       return s.Split('\n');
	}

    /// <summary>
    /// Format "name,index%name,index&amp;flag,flag", e.g. "text,2%speech,-1&amp;1,0,0". Substring
    /// removes the last separator; an empty locaContent or languages makes the length -1 and
    /// throws.
    /// </summary>
    public static string GetSaveData()
    {
        string s = "";
        for(int i = 0; i < locaManager.locaContent.Length; i++)
        {
            s += locaManager.locaContent[i].name + "," + locaManager.GetContentIndex(locaManager.locaContent[i].name).ToString() + "%";
        }
        s = s.Substring(0, s.Length - 1);
        s+="&";

        for(int i = 0; i < locaManager.languages.Length; i++)
        {
            s += locaManager.GetBundleReadyAsText(locaManager.languages[i].language) + ",";
        }
		s = s.Substring(0,s.Length - 1);
        return s;
    }

    /// <summary>
    /// Ready flags map to languages by position, so the languages array must keep its saved order.
    /// </summary>
    public static void LoadData(string data)
    {
        string[] savedSelection = data.Split('&');
        string[] readyLanguages = savedSelection[1].Split(',');

        for(int i = 0; i < readyLanguages.Length; i++)
        {
            if(readyLanguages[i] == "1")
            {
                locaManager.SetLanguageReady(locaManager.languages[i].language);
            }
        }

        string[] contents = savedSelection[0].Split('%');
        for(int i = 0; i < contents.Length; i++)
        {
            string[] locaData = contents[i].Split(',');
            // Each setter also calls LoadSpeechBundle, which obeys blockLoadingOfAssetBundle.
            locaManager.SetContentLanguageByIndex(locaData[0],int.Parse(locaData[1]));
        }

        LoadLocaData();
    }

    /// <summary>
    /// locaManager must be assigned first; LocaManagerEdit.Start does that.
    /// </summary>
    public static void Initialize()
    {
        locaManager.Initialize();
        		LoadLocaData();
    }
}
