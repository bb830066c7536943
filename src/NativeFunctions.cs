using UnityEngine;

/// <summary>
/// The bridge to the device's native side (store, alerts, social, notifications). Each platform
/// derives from it. The native side answers later through PluginCallback, which hands the answer
/// to the response that was set last.
/// </summary>
public abstract class NativeFunctions : MonoBehaviour
{

    public delegate void PluginResponse(string data);

    protected PluginResponse pluginResponse;

    public void SetPluginResponse(PluginResponse fct)
    {
        pluginResponse = fct;
    }

    public void PluginCallback(string data)
    {
        pluginResponse(data);
    }

    public abstract void ShowToast(string message);

    public abstract void OpenShopShowApp(string identifier);

    public abstract void OpenShopShowPub(string identifier);

    public abstract void ShowAlert(string title, string message);

    public abstract void ShowAlert(string title, string message, string[] buttons);

    public abstract void CheckInternetConnectivity(PluginResponse fct);

    public abstract void GetProductIDDetails(PluginResponse fct, string productID);

    public abstract void BuyProduct(PluginResponse fct, string productID);

    public abstract void ConsumeProduct(PluginResponse fct, string productID);

    public abstract void GetProductInfos(PluginResponse fct);

    public abstract void SocialShare(string text, string filePath = "");

    public abstract void ConnectToGameCenter();

    public abstract void InitializeBillingConnection();

    public abstract void SetAchievement(string identifier, double progress);

    public abstract void SetLeaderboard(string identifier, int points);

    public abstract void ShowAchievements();

    public abstract void ShowLeaderboard();

    public abstract void SetAlarm();

    public abstract void SetNotification(string text, string title = "");

    public abstract void SetNotificationWithIcon(string text, string icon_name, string title = "");

}
