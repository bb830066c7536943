/*
 * Runs the more-apps panel. TryToOpen refreshes the language and asks for connectivity; on "1" the
 * old entries are cleared, the panel is shown and appData.txt is downloaded. Its lines are either
 * bundle headers starting with '*' or app entry names. Open builds bundles and entries line by
 * line and stops right after starting each bundle past the first; Update resumes it on every fifth
 * frame and lays out what exists so far. Once all lines are used, Update lays out once more and
 * animates the panel to "show". Shared state lives in MoreAppsOverall's static members.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoreAppsInterface : MonoBehaviour
{
    MoreAppsData moreAppData { get { return MoreAppsOverall.moreAppData; } }
    public float bundleWidth = 0.31f;
    public float spacing = 20;
    
    public GameObject mainCanvas;
    public GameObject mainPanel;
    public ExpandPanel mainEPanel;
    public string[] appDatas;
    public GameObject bundleListPanel;

    public GameObject appInfoPrefab, appBundlePrefab;
    List<GameObject> infos;
    public Text debugText;
    string loadedFile;
    List<GameObject> bundles;
    int startFrom;
    public string languageIndicator;
    public float bundleWithPixel;
    public GameObject[] objectsToHideWhenOpen;
    public ScrollRect scrollRect;
    public GameObject moreAppsButton;
    public Image moreAppsBtnGraphic;
    public Sprite[] buttonLanguageGraphic;
    public bool mainOrientationVertical;

    public void GetLanguage()
    {
    }

    public void SetLanguage(string lang)
    {
        this.languageIndicator = lang;
        Debug.Log($"[MORE APPS] Set Language to {lang}");
        // Entries already shown keep their text, since they read the code only while loading.
        UpdateOpenPanelButton();
    }

    void UpdateOpenPanelButton()
    {
        moreAppsBtnGraphic.sprite = OpenPanelBtnLanguage(this.languageIndicator);
    }

    public Sprite OpenPanelBtnLanguage(string indicator)
    {
        switch (indicator)
        {
            // Only "ge" picks the second sprite; every other code, including an empty one, gets
            // the first.
            case "ge":
                return buttonLanguageGraphic[1];
            case "en":
                return buttonLanguageGraphic[0];
            default:
                return buttonLanguageGraphic[0];
        }
    }

    bool move;

    void Awake()
	{
        MoreAppsOverall.panelInterface = this;
        MoreAppsOverall.objectsToHideWhenOpen = objectsToHideWhenOpen;
        MoreAppsOverall.openPanelButton = moreAppsButton;
        MoreAppsOverall.Initialize();
        mainEPanel.SwitchToHard("away");
        // Templates are deactivated, so every copy starts inactive until it is shown in Open or by
        // MoreAppsInformation.Set.
        appInfoPrefab.SetActive(false);
        appBundlePrefab.SetActive(false);
        // E.g. a 1080-pixel-high screen with 0.31 gives 334.8 pixels.
        bundleWithPixel = Screen.height * bundleWidth;
	}

    void Start()
    {
        UpdateOpenPanelButton();
    }

    public void TryToOpen()
    {
        MoreAppsOverall.UpdateLanguage();
        NativeFunctionsManager.CheckInternetConnectivity(InternetReachable);
    }

    public void InternetReachable(string data)
    {
        // The connectivity callback reports "1" for a reachable network; anything else shows the
        // alert.
        if (data == "1")
        {
            {
                debugText.text = data;
                DeleteInfos();
                mainPanel.SetActive(true);
                StartCoroutine(LoadMainFile("appData"));
            }
        }
        else
        {
            NoConnection();
        }
    }

    IEnumerator LoadMainFile(string file)
    {
        // Downloads from the url in MoreAppsData, with a random query value appended.
        WWW w = new WWW(GetRandomFileExtension( moreAppData.url + file.Trim() + ".txt"));
        yield return w;
        // On an error the panel is closed and the no-connection alert is shown.
        if (w == null || !string.IsNullOrEmpty(w.error)) {
            w.Dispose ();
            Close();
            NoConnection();
            yield break;
        }
        loadedFile = w.text;

        w.Dispose ();
        // Trailing newlines are cut first, so the split leaves no empty entry at the end.
        appDatas = loadedFile.TrimEnd('\n').Split('\n');
        startFrom = 0;
        Open(0);
    }

    public void Open(int start)
    {

        MoreAppsOverall.OpenPanel();

        if (start == 0)
        {
            DeleteInfos();
        }
        int k = 0;
        for (int i = start; i < appDatas.Length; i++)
        {
            // Lines starting with '*' open a new bundle named by the rest of the line. Other lines
            // are entries added to the latest bundle, so the file must begin with a header.
            if (appDatas[i][0] == '*')
            {
                // calc last height
                if (bundles.Count > 1) {
					bundles [bundles.Count - 2].GetComponent<MoreAppsBundle> ().CalcBackground (mainOrientationVertical);
				}

                k = 0;

                GameObject bundle = GameObject.Instantiate(appBundlePrefab);

                bundle.transform.parent = bundleListPanel.transform;

                if (!mainOrientationVertical)
                {
                    bundle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                    bundle.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);

                    bundle.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    bundle.GetComponent<RectTransform>().offsetMax = new Vector2(0, 10000);
                }
                else
                {
                    bundle.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
                    bundle.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 0);

                    bundle.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                    bundle.GetComponent<RectTransform>().offsetMax = new Vector2(0, 10000);


                }
                bundles.Add(bundle);
                bundle.SetActive(true);
                bundle.GetComponent<MoreAppsBundle>().Set(moreAppData.url, appDatas[i].Substring(1));
                // Past the first bundle, building pauses right after each new header; startFrom =
                // i + 1 is at least 1, so it never collides with 0, which Update reads as nothing
                // to resume.
                if (bundles.Count > 1)
                {
                    startFrom = i + 1;
                    return;
                }
            }
            else
            {

                k++;
                GameObject l = GameObject.Instantiate(appInfoPrefab);
                MoreAppsInformation info = l.GetComponent<MoreAppsInformation>();
                l.transform.parent = bundles[bundles.Count - 1].GetComponent<MoreAppsBundle>().list.transform;
                infos.Add(l);

                // Each entry loads on its own, so its size settles in later frames; layout runs
                // from Update.
                info.Set(this.moreAppData.url, appDatas[i]);

            }

        }

		// Reached once all lines are used; the last bundle's background is sized, and the final
		// layout is left to Update.
		bundles [bundles.Count - 1].GetComponent<MoreAppsBundle> ().CalcBackground (mainOrientationVertical);

		

        startFrom = 0;
        move = true;
    }

    /// <summary>
    /// Used by MoveBundles to turn screen pixels into canvas units, by the canvas x scale.
    /// </summary>
    public float CanvasScaleFactor
    {
        get
        {
            return mainCanvas.transform.localScale.x;
        }
    }

    public void MoveBundles()
    {
        // Accumulates the screen pixels taken by the bundles placed so far.
        float offsetLeft = 0;
        int b;
        for (b = 0; b < bundles.Count; b++)
        {
            bundles[b].GetComponent<MoreAppsBundle>().CalcBackground(mainOrientationVertical);
            if (!mainOrientationVertical)
            {
                // E.g. with width 1920, bundleWidth 0.31, spacing 20 and scale 0.5, bundle 0 spans
                // 40 to (20 + 595.2) / 0.5 = 1230.4 units, and bundle 1 starts at 1230.4.
                bundles[b].GetComponent<RectTransform>().offsetMin = new Vector2((spacing+offsetLeft) / CanvasScaleFactor, 0);
                bundles[b].GetComponent<RectTransform>().offsetMax = new Vector2((spacing+offsetLeft + Screen.width*bundleWidth) / CanvasScaleFactor, 0);
                offsetLeft += Screen.width*bundleWidth;
            }
            else
            {
                // Bundles stack downward with spacing units between them; with height 1080,
                // bundleWidth 0.31, spacing 20 and scale 0.5, bundle 0 spans 0 to -669.6 and
                // bundle 1 spans -689.6 to -1359.2.
                bundles[b].GetComponent<RectTransform>().offsetMin = new Vector2(0, -(spacing*b + (offsetLeft + Screen.height * bundleWidth) / CanvasScaleFactor));
                bundles[b].GetComponent<RectTransform>().offsetMax = new Vector2(0, -(spacing * b + (offsetLeft) / CanvasScaleFactor));
                offsetLeft += Screen.height * bundleWidth;
            }
        }

        if (!mainOrientationVertical)
        {
            float pixelWidht = bundles.Count * (Screen.width * bundleWidth);
            float unitywidth = pixelWidht / CanvasScaleFactor;

            bundleListPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, unitywidth + 20);
            // Scrolls back to the start: the left end horizontally, the top vertically.
            scrollRect.horizontalNormalizedPosition = 0;
        }
        else
        {
            // Spacing is turned into pixels here so that the division below gives units; for the
            // two bundles above, (669.6 + 10) / 0.5 = 1359.2, the bottom of the last bundle.
            float pixelWidht = bundles.Count * (Screen.height * bundleWidth) + (bundles.Count-1)*spacing*CanvasScaleFactor;
            float unitywidth = pixelWidht / CanvasScaleFactor;

            bundleListPanel.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, unitywidth);
            scrollRect.verticalNormalizedPosition = 1;
        }

    }

    int counter;

    public void Update()
    {
        // Both branches share counter and act only on every fifth call; while a resume is pending,
        // the move branch is not reached.
        if (startFrom != 0)
        {
            counter++;
            if (counter == 5)
            {
                counter=0;
            }
            else
            {
                return;
            }
            MoveBundles();
            Open(startFrom);
        }
        if (move)
        {
            counter++;
            if (counter == 5)
            {
                counter = 0;
            }
            else
            {
                return;
            }
            move = false;
            MoveBundles();
            // Runs once, after the last layout.
            mainEPanel.SwitchTo("show");
        }
    }


    public void Close()
    {
        MoreAppsOverall.ClosePanel();
        // A build still under way is not resumed.
        startFrom = 0;
        move = false;
        DeleteInfos();
        mainEPanel.SwitchTo("away");
    }

    /// <summary>
    /// Entries are destroyed before bundles, then both lists are replaced; Destroy takes effect at
    /// the end of the frame.
    /// </summary>
    public void DeleteInfos()
    {
        if (infos != null)
        {
            if (infos.Count > 0)
            {
                for (int i = infos.Count - 1; i >= 0; i--)
                {
                    Destroy(infos[i]);
                }
            }
        }
        if (bundles != null)
        {
            if (bundles.Count > 0)
            {
                for (int i = bundles.Count - 1; i >= 0; i--)
                {
                    Destroy(bundles[i]);
                }
            }
        }
        infos = new List<GameObject>();
        bundles = new List<GameObject>();
    }

	public string GetRandomFileExtension(string file)
	{
		return file + "?p=" + UnityEngine.Random.Range(0, 1000).ToString();
	}



    public void NoConnection()
    {
        // Unknown or empty language codes get the English alert.
        switch(languageIndicator)
        {
            case "ge":
                NativeFunctionsManager.ShowAlert("Verbindungsproblem", "Es konnte keine Verbindung hergestellt werden.");
                break;
            case "ru":
                NativeFunctionsManager.ShowAlert("соединение", "Нeвоэможно установитв соединение.");
                break;
            case "fr":
                NativeFunctionsManager.ShowAlert("Connexion", "Aucune connexion n'a pu être établie.");
                break;
            case "es":
                NativeFunctionsManager.ShowAlert("Conexión", "No ha sido posible establecer la conexión.");
                break;
            case "it":
                NativeFunctionsManager.ShowAlert("Connessione", "Impossibile instaurare una connessione.");
                break;
            case "pl":
                NativeFunctionsManager.ShowAlert("Połaczenia", "Nie można było utworzyć połaczenia.");
                break;
            default:
                NativeFunctionsManager.ShowAlert("Connection", "The connection could not be established.");
                break;
        }
    }
}
