// Stand-in for the Unity engine: the Java bridge to the Android device. Objects remember the calls made on
// them; startActivity prints the intent it is given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        /// <summary>Builder calls (setAction, putExtra...) hand back the object itself.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "startActivity")
                System.Console.WriteLine("Android startActivity: " + args[0]);
        }

        public override string ToString()
        {
            var parts = calls.Select(c => c.method + "(" + string.Join(", ", c.args.Select(a => a is string ? "\"" + a + "\"" : a?.ToString())) + ")");
            return className + " { " + string.Join("; ", parts) + " }";
        }
    }

    /// <summary>A static field reads as its qualified Java name; a static call gives an object recording it.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            string qualified = className + "." + fieldName;
            if (typeof(T) == typeof(string))
                return (T)(object)qualified;
            return (T)(object)new AndroidJavaObject(qualified);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            AndroidJavaObject result = new AndroidJavaObject(className);
            result.calls.Add((methodName, args));
            return (T)(object)result;
        }
    }
}
