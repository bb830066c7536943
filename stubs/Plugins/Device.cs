// Stands in for the phone under the game's native plug-in (the iOS side that NativeFunctionsiOS and
// NativeCloudManager talk to): the native alert, the App Store and in-app purchases, connectivity,
// iCloud, toasts, notifications, the alarm and the share sheet. What the phone would show is written
// to the log; the player's "answer N" calls Answer(N) to tap a button of the alert.
using System;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class Device
{
    // Settings of this machine's "phone".
    public static bool internetReachable;
    public static bool cloudAvailable;

    // Reads the settings from a JSON file, {"internetReachable": true, "cloudAvailable": true};
    // without the file the phone is offline and signed out of iCloud.
    public static void ReadSettings(string file)
    {
        if (!File.Exists(file))
        {
            return;
        }
        using (JsonDocument settings = JsonDocument.Parse(File.ReadAllText(file)))
        {
            JsonElement value;
            if (settings.RootElement.TryGetProperty("internetReachable", out value))
            {
                internetReachable = value.GetBoolean();
            }
            if (settings.RootElement.TryGetProperty("cloudAvailable", out value))
            {
                cloudAvailable = value.GetBoolean();
            }
        }
    }

    // Purchases answer "not paid"; only a test's own code may set this.
    public static bool paid;

    // The buttons of the alert on screen, or null when none shows.
    public static string[] alertButtons;
    static Action<string> alertAnswer;

    public static void ShowAlert(string title, string message)
    {
        ShowAlert(title, message, new string[] { "OK" }, null);
    }

    // A tapped button is answered with its index as text, "0" for the first.
    public static void ShowAlert(string title, string message, string[] buttons, Action<string> answer)
    {
        alertButtons = buttons;
        alertAnswer = answer;
        Debug.Log("[Alert] " + title + ": " + message);
        for (int i = 0; i < buttons.Length; i++)
        {
            Debug.Log("[Alert] " + i + " = " + buttons[i]);
        }
    }

    public static void Answer(int button)
    {
        if (alertButtons == null || button < 0 || button >= alertButtons.Length)
        {
            Debug.Log("[Alert] no button " + button);
            return;
        }
        Debug.Log("[Alert] tapped " + alertButtons[button]);
        Action<string> answer = alertAnswer;
        alertButtons = null;
        alertAnswer = null;
        if (answer != null)
        {
            answer(button.ToString());
        }
    }

    // The App Store opens the page of an app or of its publisher.
    public static void OpenAppStore(string identifier)
    {
        Application.OpenURL("https://apps.apple.com/app/" + identifier);
    }

    public static void OpenPublisherPage(string identifier)
    {
        Application.OpenURL("https://apps.apple.com/developer/" + identifier);
    }

    // Any store request (product details, purchase, consumption, product list) answers "1" when paid,
    // else "0".
    public static void StoreRequest(string request, string productID, Action<string> answer)
    {
        Debug.Log("[Store] " + request + " " + productID + ": " + (paid ? "paid" : "not paid"));
        answer(paid ? "1" : "0");
    }

    // Answers "1" when the internet is reachable, else "0".
    public static void CheckInternetConnectivity(Action<string> answer)
    {
        answer(internetReachable ? "1" : "0");
    }

    // Answers "1" when an iCloud account is signed in, else "0".
    public static void ConnectToCloud(Action<string> answer)
    {
        answer(cloudAvailable ? "1" : "0");
    }

    public static void ShowToast(string message)
    {
        Debug.Log("[Toast] " + message);
    }

    public static void SetNotification(string text, string title)
    {
        Debug.Log("[Notification] " + title + ": " + text);
    }

    public static void SetAlarm()
    {
        Debug.Log("[Alarm] set");
    }

    public static void Share(string text, string filePath)
    {
        Debug.Log("[Share] " + text + " " + filePath);
    }
}
