/*
 * Bridges the shared NativeFunctions interface to iOS: most calls go straight to the Device
 * plugin, while achievements and leaderboards use Unity's Social API. On Awake the component
 * registers itself as NativeFunctionsManager.iOS and then asks the manager to check the platform.
 * Calls that expect an answer first hand the caller's delegate to SetPluginResponse, then pass
 * PluginCallback to the Device request.
 */
using UnityEngine;

public class NativeFunctionsiOS : NativeFunctions
{

    public NativeCloudManager cloudManager;

    void Awake()
    {
        // The assignment comes first, so CheckPlatform runs with this instance already registered.
        NativeFunctionsManager.iOS = this;
        NativeFunctionsManager.CheckPlatform();
    }

    public void ConnectToCloud()
    {
        // A NativeCloudManager is added to this GameObject only when none is assigned yet, so
        // repeated calls, or one set in the inspector, reuse the same component.
        if (cloudManager == null)
        {
            cloudManager = gameObject.AddComponent<NativeCloudManager>();
        }
        cloudManager.ConnectToCloud();
    }

    public override void ShowToast(string message)
    {
        Device.ShowToast(message);
    }

    public override void OpenShopShowApp(string identifier)
    {
        Device.OpenAppStore(identifier);
    }

    public override void OpenShopShowPub(string identifier)
    {
        Device.OpenPublisherPage(identifier);
    }

    public override void ShowAlert(string title, string message)
    {
        Device.ShowAlert(title, message);
    }

    public override void ShowAlert(string title, string message, string[] buttons)
    {
        Device.ShowAlert(title, message, buttons, PluginCallback);
    }

    public override void CheckInternetConnectivity(NativeFunctions.PluginResponse fct)
    {
        // The delegate is stored before the request starts, so it is in place before the device
        // can answer through PluginCallback.
        SetPluginResponse(fct);
        Device.CheckInternetConnectivity(PluginCallback);
    }

    public override void GetProductIDDetails(NativeFunctions.PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
        // The store methods share one Device.StoreRequest entry point and differ only by the
        // command string; GetProductInfos sends an empty product ID.
        Device.StoreRequest("GetProductIDDetails", productID, PluginCallback);
    }

    public override void BuyProduct(NativeFunctions.PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
        Device.StoreRequest("BuyProduct", productID, PluginCallback);
    }

    public override void ConsumeProduct(NativeFunctions.PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
        Device.StoreRequest("ConsumeProduct", productID, PluginCallback);
    }

    public override void GetProductInfos(NativeFunctions.PluginResponse fct)
    {
        SetPluginResponse(fct);
        Device.StoreRequest("GetProductInfos", "", PluginCallback);
    }

    public override void SocialShare(string text, string filePath = "")
    {
        Device.Share(text, filePath);
    }

    public override void ConnectToGameCenter()
    {
    }
    

    public override void InitializeBillingConnection()
    {
    }

    public override void SetAchievement(string identifier, double progress)
    {
        // Passing null as the callback means the result of the report is never seen here.
        UnityEngine.Social.ReportProgress(identifier, progress, null);
    }

    public override void SetLeaderboard(string identifier, int points)
    {
        // ReportScore takes the score first and the leaderboard ID second, the reverse of this
        // method's parameters.
        UnityEngine.Social.ReportScore(points, identifier, null);
    }

    public override void ShowAchievements()
    {
        UnityEngine.Social.ShowAchievementsUI();
    }

    public override void ShowLeaderboard()
    {
        UnityEngine.Social.ShowLeaderboardUI();
    }

    public override void SetAlarm()
    {
        Device.SetAlarm();
    }

    public override void SetNotification(string text, string title = "")
    {
        Device.SetNotification(text, title);
    }

    public override void SetNotificationWithIcon(string text, string icon_name, string title = "")
    {
        Device.SetNotification(text, title);
    }

}
