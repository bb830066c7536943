using UnityEngine;

/// <summary>
/// The diary panel with its buttons, the loupes of the hotspot hints, and the study of the sample
/// game ("Views11"): its cameras, the close-up back button and the object viewer.
/// </summary>
public static partial class Scenes
{
    /// <summary>Loupes the HighlightManager can show at once.</summary>
    public const int loupeCount = 16;

    /// <summary>
    /// The diary panel: the page text, page back and forward, a tab for each diary (0 notes, 1
    /// help, 2 walkthrough, 4 the journal the diary button opens) and the continue button. Laid out
    /// in front of the camera, then moved aside as MenuDiaryPanel.Hide does.
    /// </summary>
    static void BuildDiary(GameObject diary)
    {
        GameObject pageText = GuiText("DiaryPageText", 0.5f, 0.6f, diary, true);
        MenuDiaryPanel panel = diary.AddComponent<MenuDiaryPanel>();
        panel.pageText = pageText.GetComponent<GUIText>();
        panel.walkthroughDiary = 2;

        GameObject back = GuiTexture("DiaryBackButton", 0.3f, 0.2f, new Rect(-32, -32, 64, 64), diary, true);
        GUI_DiaryScrollButton scrollBack = back.AddComponent<GUI_DiaryScrollButton>();
        scrollBack.Back = true;
        scrollBack.sName = RowOf("DiaryBack");
        GameObject next = GuiTexture("DiaryNextButton", 0.7f, 0.2f, new Rect(-32, -32, 64, 64), diary, true);
        next.AddComponent<GUI_DiaryScrollButton>().sName = RowOf("DiaryNext");

        for (int i = 0; i < 5; i++)
        {
            GameObject tab = GuiTexture("DiaryTab" + i, 0.2f + i * 0.15f, 0.9f, new Rect(-40, -20, 80, 40), diary, true);
            tab.AddComponent<GUI_SwitchDiaryButton>().diaryIndex = i;
        }

        GameObject requester = Make("DiarySaveLocationRequester", diary, false);
        GameObject close = GuiTexture("DiaryContinueButton", 0.9f, 0.1f, new Rect(-50, -20, 100, 40), diary, true);
        close.AddComponent<GUI_ContinueButton>().saveLocationRequester = requester;

        diary.transform.position = new Vector3(20000, 0, 300);
    }

    /// <summary>
    /// HighlightManager with its loupes: flip-books of two states (1 normal, 2 for type-4 rows),
    /// waiting right of the screen. They sit on the Ignore Raycast layer and take no clicks.
    /// </summary>
    static void BuildHighlights()
    {
        GameObject manager = Make("HighlightManager");
        manager.AddComponent<NoDestroy>();
        GameObject[] loupes = new GameObject[loupeCount];
        for (int i = 0; i < loupes.Length; i++)
        {
            GameObject loupe = GuiTexture("Loupe" + i, 1.5f, 0.5f, new Rect(-24, -24, 48, 48), manager, true);
            loupe.layer = 2;
            loupe.transform.position = new Vector3(1.5f, 0.5f, 3);
            Scaled(loupe, 48, 48);
            GUI_Texture_Animation anim = loupe.AddComponent<GUI_Texture_Animation>();
            anim.framesPerState = 2;
            anim.frames = new Texture[] { Blank(48, 48), Blank(48, 48), Blank(48, 48), Blank(48, 48) };
            loupes[i] = loupe;
        }
        manager.AddComponent<HighlightManager>().loupes = loupes;
    }

    /// <summary>
    /// The study: besides the room camera (camSettings 0) a close-up camera on the drawer
    /// (camSettings 1) and the window camera, which shows the rain; the drawer is a hotspot of
    /// every view (layer 19), the lamp's Helper keeps its loupe away, the invisible back button at
    /// the right edge is named by its row, and the object viewer holds the bust.
    /// </summary>
    static void BuildViews(SceneInfos si, Camera cam, GameObject threeD)
    {
        GameObject drawer = Built("Drawer");
        drawer.layer = 19;
        Camera desk = MakeCamera("CamDesk", drawer.transform.position + new Vector3(0, 0, -4), ~(1 << uiLayer));
        desk.gameObject.AddComponent<DynamicCamera>();

        GameObject rain = Make("Rain", threeD, true);
        rain.transform.position = new Vector3(0, 3, 0);
        rain.AddComponent<MeshRenderer>();
        Camera window = MakeCamera("CamWindow", new Vector3(0, 1, -10), ~(1 << uiLayer));
        window.gameObject.AddComponent<DynamicCamera>().objects = new GameObject[] { rain };

        cam.gameObject.AddComponent<DynamicCamera>();
        si.camSettings = new Camera[] { cam, desk, window };

        GameObject helper = Make("Helper", Built("Lamp"), true);
        helper.transform.localPosition = new Vector3(1000, 1000, 1000);

        GameObject back = GuiTexture(RowOf("CloseUpBack"), 1, 0.5f, new Rect(-40, -250, 40, 500));
        back.AddComponent<GUI_CloseUpBack_Button>();

        GameObject view = Make("PanelObjView");
        view.transform.position = new Vector3(0, -20, 0);
        GameObject bust = Make("steinkopf", view, true);
        bust.AddComponent<MeshRenderer>();
    }

    /// <summary>
    /// The object of the scene being built with this name.
    /// </summary>
    static GameObject Built(string name)
    {
        return building.Find(go => go.name == name);
    }

    /// <summary>
    /// The screenplay row whose column 1 is name, as the text of its index.
    /// </summary>
    static string RowOf(string name)
    {
        for (int i = 0; i < Data.aObj.Length / 16; i++)
        {
            if (Data.aObj[i, 1] == name)
            {
                return i.ToString();
            }
        }
        return "";
    }
}
