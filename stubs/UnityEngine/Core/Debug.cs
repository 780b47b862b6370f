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
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Sink("Warning: " + Line(message)); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Sink("Error: " + Line(message)); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { Engine.ReportException(e); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void Assert(bool condition) { if (!condition) LogError("Assertion failed"); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
