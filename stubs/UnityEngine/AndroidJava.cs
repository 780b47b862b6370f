// Stand-in for UnityEngine.AndroidJavaObject / AndroidJavaClass (calls into Android's Java side).
// There is no Java VM: every call logs one line and returns a default value, and never throws.
// An AndroidJavaObject result is a new stand-in object (so chained calls keep working), a string result
// is "", anything else is default(T).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className ?? string.Empty;
            Debug.Log("ANDROID new " + this.className + "(" + Describe(args) + ")");
        }

        internal AndroidJavaObject(string className, bool quiet)
        {
            this.className = className ?? string.Empty;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("ANDROID " + className + "." + methodName + "(" + Describe(args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Debug.Log("ANDROID " + className + "." + methodName + "(" + Describe(args) + ")");
            return DefaultOf<T>(className + "." + methodName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Debug.Log("ANDROID static " + className + "." + methodName + "(" + Describe(args) + ")");
            return DefaultOf<T>(className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("ANDROID static field " + className + "." + fieldName);
            return DefaultOf<T>(className + "." + fieldName);
        }

        /// <summary>
        /// This is empty here, whereas Unity's Dispose releases the JNI reference to the Java
        /// object.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString()
        {
            return "AndroidJavaObject(" + className + ")";
        }

        private static T DefaultOf<T>(string origin)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(origin, true);
            }
            if (typeof(T) == typeof(AndroidJavaClass))
            {
                return (T)(object)new AndroidJavaClass(origin, true);
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)string.Empty;
            }
            return default(T);
        }

        private static string Describe(object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return string.Empty;
            }
            string[] parts = new string[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                parts[i] = args[i] == null ? "null" : args[i] is string ? "\"" + args[i] + "\"" : args[i].ToString();
            }
            return string.Join(", ", parts);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// Unity's AndroidJavaClass looks up the named Java class and throws when it is missing,
        /// but this one only keeps the name and logs nothing when made.
        /// </summary>
        public AndroidJavaClass(string className)
            : base(className, true)
        {
        }

        internal AndroidJavaClass(string className, bool quiet)
            : base(className, quiet)
        {
        }
    }
}
