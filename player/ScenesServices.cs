using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the outside services: the native bridge of the interface scene, the rest of the
/// more-apps canvas of the main menu (its entry templates, buttons and news message), and the
/// social, rating and cloud buttons of the services room.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// The iOS bridge, kept across scenes; its Awake registers it with NativeFunctionsManager.
    /// </summary>
    static void BuildNativeFunctions()
    {
        GameObject native = Make("NativeFunctionsiOS");
        native.AddComponent<NoDestroy>();
        native.AddComponent<NativeFunctionsiOS>();
    }

    /// <summary>
    /// Completes the more-apps canvas: the panel's "show" state, the entry and bundle templates
    /// with their texts, icon and store link, the open and close buttons, the language connector
    /// and the news message that drops in after a delay.
    /// </summary>
    static void ServicesMoreApps(MoreAppsInterface more, GameObject canvas, GameObject panel, ExpandPanel expand, GameObject appInfo, GameObject appBundle, GameObject button)
    {
        expand._expandStates = new ExpandPanel.ExpandState[]
        {
            expand._expandStates[0],
            expand._expandStates[1],
            ExpandState("show", new Vector2(0, 0), new Vector2(1, 1), false),
        };
        more.scrollRect = panel.AddComponent<ScrollRect>();
        more.debugText = UiText("MoreAppsDebugText", panel);

        GameObject close = Make("MoreAppsCloseButton", panel, true);
        close.AddComponent<RectTransform>();
        close.AddComponent<Button>().onClick.AddListener(more.Close);
        button.AddComponent<Button>().onClick.AddListener(more.TryToOpen);

        MoreAppsInformation info = appInfo.AddComponent<MoreAppsInformation>();
        info.mainInterface = more;
        info.nameText = UiText("AppName", appInfo);
        info.furtherText = UiText("AppNote", appInfo);
        GameObject icon = Make("AppIcon", appInfo, true);
        icon.AddComponent<RectTransform>();
        info.img = icon.AddComponent<Image>();
        info.linkText = UiText("AppLink", appInfo);
        info.linkText.gameObject.AddComponent<Button>().onClick.AddListener(info.OpenLink);

        MoreAppsBundle bundle = appBundle.AddComponent<MoreAppsBundle>();
        bundle.mainInterface = more;
        bundle.headlineHeight = 40;
        bundle.text = UiText("BundleHeadline", appBundle);
        bundle.list = Make("BundleList", appBundle, true);
        bundle.list.AddComponent<RectTransform>();
        bundle.bundleBG = Make("BundleBackground", appBundle, true);
        bundle.bundleBG.AddComponent<RectTransform>();
        bundle.bundleBG.AddComponent<Image>();

        MoreGamesConnector_MileVo_Engine02 connector = canvas.AddComponent<MoreGamesConnector_MileVo_Engine02>();
        // The canvas wakes after its panels, as in the scene: the panel's own Awake has folded it
        // away already when MoreAppsInterface does, and opening it later wakes nothing again.
        building.Remove(canvas);
        building.Add(canvas);

        GameObject messageObject = Make("MoreAppsMessage", canvas, true);
        messageObject.AddComponent<RectTransform>();
        ExpandPanel messagePanel = UiPanel("MoreAppsMessagePanel", messageObject, "showLarge");
        ExpandPanel indicatorPanel = UiPanel("MoreAppsIndicator", messageObject, "show");
        MoreAppsMessage message = messageObject.AddComponent<MoreAppsMessage>();
        message.mainInterface = more;
        message.connector = connector;
        message.messagePanel = messagePanel;
        message.indicatorPanel = indicatorPanel;
        message.headline = UiText("MoreAppsHeadline", messagePanel.gameObject);
        message.message = UiText("MoreAppsMessageText", messagePanel.gameObject);
        GameObject messageIcon = Make("MoreAppsMessageIcon", messagePanel.gameObject, true);
        messageIcon.AddComponent<RectTransform>();
        message.icon = messageIcon.AddComponent<Image>();
        message.fallbackIcon = Flag();
    }

    static Text UiText(string name, GameObject parent)
    {
        GameObject go = Make(name, parent, true);
        go.AddComponent<RectTransform>();
        return go.AddComponent<Text>();
    }

    /// <summary>
    /// A panel that waits folded away and drops in to its open state.
    /// </summary>
    static ExpandPanel UiPanel(string name, GameObject parent, string open)
    {
        GameObject go = Make(name, parent, true);
        go.AddComponent<RectTransform>();
        ExpandPanel panel = go.AddComponent<ExpandPanel>();
        panel.expandTime = 0.5f;
        panel._expandStates = new ExpandPanel.ExpandState[]
        {
            ExpandState("away", new Vector2(0, 1), new Vector2(1, 2), true),
            ExpandState(open, new Vector2(0, 0.8f), new Vector2(1, 1), false),
        };
        panel.defaultState = "away";
        return panel;
    }

    /// <summary>
    /// The services room's buttons: the social links, the rate button, and the cloud and download
    /// request buttons with their click feedback. They lie in a row low on the screen, clear of the
    /// in-game menu's buttons and requesters, which they would cover.
    /// </summary>
    static void BuildServices()
    {
        GameObject facebook = GuiTexture("FacebookButton", 0.1f, 0.2f, new Rect(0, 0, 64, 64));
        facebook.AddComponent<FacebookButton>().url = "https://www.facebook.com/ExampleStudio";
        GuiTexture("TwitterButton", 0.2f, 0.2f, new Rect(0, 0, 64, 64)).AddComponent<TwitterButton>();
        GuiTexture("RateButton", 0.3f, 0.2f, new Rect(0, 0, 64, 64)).AddComponent<TwitterButton>().rateButton = true;

        AudioClip click = (AudioClip)Resources.Load("Sounds/effects/click");
        RequestButton("iCloudUploadButton", 0.5f, click).AddComponent<RequestiCloudUploadButton>();
        RequestButton("iCloudDownloadButton", 0.6f, click).AddComponent<RequestiCloudDownloadButton>();
        RequestButton("DownloadButton", 0.7f, click).AddComponent<RequestDownloadButton>();
    }

    static GameObject RequestButton(string name, float x, AudioClip click)
    {
        GameObject go = GuiTexture(name, x, 0.2f, new Rect(0, 0, 64, 64));
        GUI_Button_Feedback feedback = go.AddComponent<GUI_Button_Feedback>();
        feedback.clicked = Blank(64, 64);
        feedback.clickSound = click;
        return go;
    }
}
