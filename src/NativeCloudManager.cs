using UnityEngine;

/// <summary>
/// Connects to the player's iCloud through the device's native side; connected tells whether an
/// iCloud account answered.
/// </summary>
public class NativeCloudManager : MonoBehaviour
{

    public bool connected;

    public void ConnectToCloud()
    {
        Device.ConnectToCloud(CloudResponse);
    }

    public void CloudResponse(string data)
    {
        connected = data == "1";
    }

}
