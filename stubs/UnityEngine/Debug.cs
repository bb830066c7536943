// Part of the Unity engine stand-in: Debug, the game's log, written through Host.output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Host.output(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            Log(message);
        }

        public static void LogError(object message)
        {
            Log(message);
        }
    }
}
