// Stand-in for the Unity engine's bridge to Android's Java classes. An object keeps what is set on
// it; a java.io.File's exists asks the real file system; startActivity prints the intent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        internal readonly object[] args;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public T Call<T>(string method, params object[] args)
        {
            if (method == "exists") return (T)(object)File.Exists((string)this.args[0]);
            if (method == "putExtra") values[(string)args[0]] = args[1];
            else values[method.Replace("set", "").ToLower()] = args[0];
            return (T)(object)this;
        }

        public void Call(string method, params object[] args) => Console.WriteLine("[android] " + method + " " + args[0]);

        public override string ToString() =>
            className + string.Concat(args.Select(a => " " + a)) + string.Concat(values.Select(v => "\n  " + v.Key + ": " + v.Value));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>Intent's ACTION_ and EXTRA_ names give Android's values; currentActivity gives the activity.</summary>
        public T GetStatic<T>(string field)
        {
            if (field == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            string[] parts = field.Split('_', 2);
            return (T)(object)("android.intent." + parts[0].ToLower() + "." + parts[1]);
        }

        /// <summary>Uri.fromFile: the file's address.</summary>
        public T CallStatic<T>(string method, params object[] args) =>
            (T)(object)new AndroidJavaObject("android.net.Uri", "file://" + ((AndroidJavaObject)args[0]).args[0]);
    }
}
