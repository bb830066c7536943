using UnityEngine;

/// <summary>
/// Hands the game's native calls to the platform's NativeFunctions. Each platform's bridge
/// registers itself in Awake and then calls CheckPlatform.
/// </summary>
public static class NativeFunctionsManager
{

    public static NativeFunctionsiOS iOS;

    static NativeFunctions platform;

    public static void CheckPlatform()
    {
        // Only the iOS bridge exists, so every platform uses it.
        platform = iOS;
    }

    public static void ShowAlert(string title, string message)
    {
        platform.ShowAlert(title, message);
    }

    /// <summary>
    /// The callback gets the index of the tapped button as text, "0" for the first.
    /// </summary>
    public static void ShowAlert(string title, string message, NativeFunctions.PluginResponse fct, string[] buttons)
    {
        platform.SetPluginResponse(fct);
        platform.ShowAlert(title, message, buttons);
    }

    public static void OpenShopShowApp(string identifier)
    {
        platform.OpenShopShowApp(identifier);
    }

    /// <summary>
    /// The callback gets "1" when the internet is reachable.
    /// </summary>
    public static void CheckInternetConnectivity(NativeFunctions.PluginResponse fct)
    {
        platform.CheckInternetConnectivity(fct);
    }

}
