// Stand-in for the host page as Silverlight's System.Windows.Browser shows it (one element,
// "logindiv", whose style the app sets; script that the app runs is printed, not run) and for
// Silverlight's IsolatedStorageSettings, kept in a file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        internal static readonly Dictionary<string, object> Scriptable = new Dictionary<string, object>();
        public static HtmlDocument Document { get; } = new HtmlDocument();
        public static HtmlWindow Window { get; } = new HtmlWindow();

        /// <summary>Makes the object's [ScriptableMember] methods callable from the page's script.</summary>
        public static void RegisterScriptableObject(string scriptKey, object instance) { Scriptable[scriptKey] = instance; }
    }

    public class HtmlDocument
    {
        internal readonly HtmlElement LoginDiv = new HtmlElement();

        public HtmlElement GetElementById(string id) { return id == "logindiv" ? LoginDiv : null; }
    }

    public class HtmlElement
    {
        internal readonly Dictionary<string, string> Style = new Dictionary<string, string>();

        public void SetStyleAttribute(string name, string value) { lock (Style) Style[name] = value; }

        public string GetStyleAttribute(string name)
        {
            string value;
            lock (Style) return Style.TryGetValue(name, out value) ? value : null;
        }
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.WriteLine("[page] eval: " + code);
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ScriptableMemberAttribute : Attribute { }

    public static class HttpUtility
    {
        public static string UrlEncode(string s) { return Uri.EscapeDataString(s); }
    }
}

namespace System.IO.IsolatedStorage
{
    /// <summary>The application's settings, one "key=value" line each in the store's file.</summary>
    public class IsolatedStorageSettings
    {
        /// <summary>Set by the plug-in: the file of this user's store for the site.</summary>
        internal static string StorePath;
        private static IsolatedStorageSettings _settings;
        private readonly Dictionary<string, string> _values;

        private IsolatedStorageSettings()
        {
            _values = File.Exists(StorePath)
                ? File.ReadAllLines(StorePath).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        public static IsolatedStorageSettings ApplicationSettings { get { return _settings ?? (_settings = new IsolatedStorageSettings()); } }

        public bool TryGetValue<T>(string key, out T value)
        {
            string text;
            bool found = _values.TryGetValue(key, out text);
            value = found ? (T)Convert.ChangeType(text, typeof(T)) : default(T);
            return found;
        }

        public void Add(string key, object value)
        {
            _values.Add(key, Convert.ToString(value));
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(StorePath)));
            File.WriteAllLines(StorePath, _values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
