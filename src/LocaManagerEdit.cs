/*
 * Keeps the language chosen for each named content, as an index into the languages array or -1.
 * Start runs Initialize once, which picks defaults from the system language and builds
 * activeLanguage2, then publishes this as LocalizationManager.locaManager so the static loaders
 * can resolve content directories. The setters change an index and ask LocalizationManager to load
 * the speech bundle. Update polls the pending async request, drives the loading bar, and once it
 * is done opens the bundle and fires OnAssetBundleLoaded. Awake blocks bundle loading until
 * something clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocaManagerEdit : MonoBehaviour
{


    public enum Language
    {
        None,
        German,
        English,
        French,
        Russian,
        Italian,
        Spanish,
        Polish
    }

    [System.Serializable]
    public class LanguagePath
    {
        public Language language;
        public string directoryPath;
        public bool viaBundle;
        public AssetBundle bundle;
        public bool bundleDownloaded;
    }

    [System.Serializable]
    public class Content
    {
        public string name;
        public Language defaultLanguage;
    }



    /// <summary>
    /// Entry order is part of the saved data, because GetSaveData stores each content's index into
    /// this array and one ready flag per entry by position, and LoadData restores both by the same
    /// positions.
    /// </summary>
    public LanguagePath[] languages;


    public Content[] locaContent;


	/// <summary>
	/// Maps each content name to its index in languages, or -1 when the chosen language has no
	/// entry.
	/// </summary>
	public Dictionary<string, int> activeLanguage2;
	public Dictionary<string,AssetBundle> activeBundle;
	public Dictionary<string,bool> activeViaBundle;
    public Dictionary<string, string> activeLanguage;

    
    public Language _activeLanguage = Language.German;
	public bool currentFromBundle;
    /// <summary>
    /// Start runs Initialize only while this is true and then clears it, but
    /// LocalizationManager.Initialize calls it without checking.
    /// </summary>
    public bool needsInitialization = true;
    public bool needToShowNoLanguageSign;
    public string germanLocaPath;


    void Awake()
    {	
		LocalizationManager.ClearObjects();	
		LocalizationManager.blockLoadingOfAssetBundle = true;
    }

    void Start()
    {
        if(needsInitialization)
        {
            Initialize();
            needsInitialization = false;
        }

		// Set after Initialize, so anything reaching this static finds activeLanguage2 already
		// built, including the LoadGraphic overrides.
		LocalizationManager.locaManager = this;
    }

	public delegate void AfterAssetBundleLoaded();
	public event AfterAssetBundleLoaded OnAssetBundleLoaded;

    void Update()
    {
		if(Input.GetKeyUp(KeyCode.I))
		{
			LocalizationManager.blockLoadingOfAssetBundle = false;
		}

		// The request is started by LocalizationManager.LoadSpeechBundle and is null when nothing
		// is pending.
		if(LocalizationManager.bundleRequest != null)
		{
			if(LocalizationManager.bundleRequest.isDone)
			{
				Debug.Log("[Load Bundle]: end");
				if(CData.loadingBar)
				{
					CData.loadingBar.SetProgress(1);
					Time.timeScale = 1;
					CData.loadingBar.HideDelayed(0.5f);
				}
				// OpenLoadedBundle reads bundleRequest.assetBundle, so the request is cleared only
				// afterwards, and listeners run last so they can use locaSpeechBundle.
				LocalizationManager.OpenLoadedBundle();
				LocalizationManager.bundleRequest = null;
				ActionAfterAssetBundleLoaded();

			}
			else
			{
				if(CData.loadingBar)
				{
					// Stays blocked until ActionAfterAssetBundleLoaded releases it.
					Data.blockMenuInput = true;
					CData.loadingBar.SetProgress(LocalizationManager.bundleRequest.progress);
				}
			}
		}


    }

	/// <summary>
	/// LoadSpeechBundle also calls this directly when the speech path is blank or already loaded,
	/// so listeners run without a new load.
	/// </summary>
	public void ActionAfterAssetBundleLoaded()
	{
		if(OnAssetBundleLoaded != null)
		{
			OnAssetBundleLoaded();
		}
		// Each subscription fires once, so subscribers re-register for the next load.
		OnAssetBundleLoaded = null;
		Data.blockMenuInput = false;
	}

    /// <summary>
    /// Defaults are rewritten only when PlayerPrefs lacks "gameProps", and
    /// LocalizationManager.LoadData may override the result afterwards.
    /// </summary>
    public void Initialize()
    {

        if (!PlayerPrefs.HasKey("gameProps"))
        {
            // Only the first content entry decides this flag.
            if (locaContent[0].defaultLanguage == Language.None)
            {
                needToShowNoLanguageSign = true;
            }

            switch (Application.systemLanguage)
            {
                case SystemLanguage.German:
                    {

                        for (int i = 0; i < locaContent.Length; i++)
                        {

                            // Entries defaulting to None keep None under every system language.
                            if (locaContent[i].defaultLanguage != Language.None)
								locaContent[i].defaultLanguage = Language.German;

                        }

                        break;
                    }
                case SystemLanguage.English:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.English;
                        }
                        break;
                    }
                case SystemLanguage.Russian:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
								locaContent[i].defaultLanguage = Language.Russian;
                        }
                        break;
                    }
                case SystemLanguage.French:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.French;
                        }
                        break;
                    }
                // Italian, Spanish and Polish map to English, like any unlisted system language.
                case SystemLanguage.Italian:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.English;
                        }
                        break;
                    }
                case SystemLanguage.Spanish:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.English;
                        }
                        break;
                    }
                case SystemLanguage.Polish:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.English;
                        }
                        break;
                    }
                default:
                    {
                        for (int i = 0; i < locaContent.Length; i++)
                        {
                            if (locaContent[i].defaultLanguage != Language.None)
                                locaContent[i].defaultLanguage = Language.English;
                        }
                        break;
                    }

            }
        }


		// Add throws if two contents share a name. Example: "speech" defaulting to English with
		// languages [German, English] maps "speech" to 1.
		activeLanguage2 = new Dictionary<string,int>();
		for(int i = 0;i < locaContent.Length;i++)
		{
			activeLanguage2.Add(locaContent[i].name, GetIndexOfLanguage(locaContent[i].defaultLanguage));
		}

    }
	private int GetIndexOfLanguage(Language lang)//returns index in languages array
	{
		for(int i = 0;i < languages.Length;i++)
		{
			if(languages[i].language == lang)
			{
				return i;
			}
		}
		return -1;
	}

    public string GetPathOfLanguage(Language lang)
    {
        for (int i = 0; i < languages.Length; i++)
        {
            if (languages[i].language == lang)
            {
                return languages[i].directoryPath;
            }
        }
        return "";
    }

    /// <summary>
    /// Throws for an unknown name. Example: an index whose directoryPath is "en" makes LocaGraphic
    /// load Localization/en/graphic/&lt;name&gt;, while -1 gives "" and
    /// Localization//graphic/&lt;name&gt;.
    /// </summary>
    public string GetContentPath(string contentName)
    {
        if (activeLanguage2[contentName] == -1)
            return "";
        return languages[activeLanguage2[contentName]].directoryPath;
    }

	public int GetContentIndex(string contentName)
	{
		return activeLanguage2[contentName];

	}

	/// <summary>
	/// -1 becomes Language.None, which resolves to an entry for None if languages has one, or else
	/// to -1 again.
	/// </summary>
	public void SetContentLanguageByIndex(string contentName, int index)
	{
		Debug.Log(contentName + "==>"  + index);
		if(index != -1)
			SetContentLanguage(contentName,languages[index].language);
		else
		SetContentLanguage(contentName,Language.None);


	}


    /// <summary>
    /// Stores the index and then requests the speech bundle for any content. That request may be
    /// blocked, may start an async load, or may fire OnAssetBundleLoaded at once.
    /// </summary>
    public void SetContentLanguage(string contentName, Language _new_language)
    {
		activeLanguage2[contentName] = GetWholeLanguage(_new_language);
       
		LocalizationManager.LoadSpeechBundle();
    }

	public bool GetViaBundleOfLanguage(Language lang)
	{
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].language == lang)
			{
				return languages[i].viaBundle;
			}
		}
		return false;
	}

	/// <summary>
	/// Same first-match lookup as GetIndexOfLanguage.
	/// </summary>
	private int GetWholeLanguage(Language lang)
	{
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].language == lang)
			{
				return i;
			}
		}
		return -1;
	}


	/// <summary>
	/// Expects an index other than -1, unlike GetContentPath, which checks for it.
	/// </summary>
	public bool GetContentViaBundle(string contentName)
	{
		return languages[activeLanguage2[contentName]].viaBundle;
	}


	public AssetBundle GetAssetBundle(string contentName)
	{
		return languages[activeLanguage2[contentName]].bundle;
	}

	public bool GetBundleReady(Language lang)
	{
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].language == lang)
			{
				return languages[i].bundleDownloaded;
			}
		}
		return false;
	}
	/// <summary>
	/// "1" when downloaded, and "0" otherwise or when there is no entry; GetSaveData joins these
	/// with commas.
	/// </summary>
	public string GetBundleReadyAsText(Language lang)
	{
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].language == lang)
			{
				if(languages[i].bundleDownloaded)
                {
					return "1";
                }
				else
					return "0";
			}
		}
		return "0";
	}
	/// <summary>
	/// Marks every matching entry, not just the first.
	/// </summary>
	public void SetLanguageReady(Language lang)
	{
		for (int i = 0; i < languages.Length; i++)
		{
			if (languages[i].language == lang)
			{
				languages[i].bundleDownloaded = true;
			}
		}
	}

	/// <summary>
	/// False both for -1 and for an entry whose language is None; LoadLocaData uses the "speech"
	/// result to decide whether to load inventory items.
	/// </summary>
	public bool IsNotNone(string contentName)
	{
        if (activeLanguage2[contentName] == -1)
            return false;
        return (languages[activeLanguage2[contentName]].language != Language.None);
        
	}
}
