// Stand-in for the Unity engine: the data folder the host sets, and the log event.
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get; internal set; } = ".";

        internal static void Report(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);
    }
}
