// Stand-in for UnityEngine.Debug: each log call prints one line on standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Where log lines go; the host and tests may capture them.</summary>
        public static Action<string> Sink = Console.WriteLine;

        static string Line(object message) { return (message == null ? "Null" : message.ToString()).Replace("\n", " | "); }

        public static void Log(object message) { Sink(Line(message)); }
        public static void LogWarning(object message) { Sink("Warning: " + Line(message)); }
        public static void LogError(object message) { Sink("Error: " + Line(message)); }
    }
}
