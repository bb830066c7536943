// Part of the Unity engine stand-in: Application, a Linux player whose paths and scene loading come from Host.
namespace UnityEngine
{
    /// <summary>
    /// Reports a fixed Linux player whose system language is always English, unlike Unity, which
    /// reads these from the real device; OpenURL hands the link to Host.output instead of opening
    /// it, and Quit only sets Host.quitRequested.
    /// </summary>
    public static class Application
    {
        internal static string loadedLevelName;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static string dataPath
        {
            get { return Host.dataPath; }
        }

        public static string persistentDataPath
        {
            get { return Host.persistentDataPath; }
        }

        public static string streamingAssetsPath
        {
            get { return Host.dataPath + "/StreamingAssets"; }
        }

        public static string identifier
        {
            get { return "com.DefaultCompany.Game"; }
        }

        public static SystemLanguage systemLanguage
        {
            get { return SystemLanguage.English; }
        }

        // The scene is replaced at the end of the frame; the operation is done from then on.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            Host.loading.Add(new System.Collections.Generic.KeyValuePair<string, AsyncOperation>(levelName, op));
            return op;
        }

        public static void OpenURL(string url)
        {
            Host.output("OpenURL: " + url);
        }

        public static void Quit()
        {
            Host.quitRequested = true;
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16
    }

    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        German = 15,
        Italian = 21,
        Polish = 27,
        Russian = 30,
        Spanish = 34
    }
}
