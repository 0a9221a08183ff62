// Stand-in for the Unity engine, which cannot run here: logging, the app's settings store, its
// identity, the clipboard and the two UI widgets that src/ uses.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace UnityEngine
{
    /// <summary>
    /// Writes to the console's error stream, leaving standard output to the host.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Saved values are kept in a file beside the program, so they survive a restart as on a
    /// device.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly string _path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values => _values ??= File.Exists(_path)
            ? JsonMapper.ToObject<Dictionary<string, string>>(File.ReadAllText(_path))
            : new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllText(_path, JsonMapper.ToJson(Values));
        }
    }

    /// <summary>
    /// The app's identity; stand-in values.
    /// </summary>
    public static class Application
    {
        public static string identifier => "com.sdkmerge.demo";
        public static string version => "1.0.0";
    }

    public static class GUIUtility
    {
        /// <summary>
        /// The system clipboard.
        /// </summary>
        public static string systemCopyBuffer { get; set; }
    }

    /// <summary>
    /// Text editing state; Copy puts the selected text on the clipboard.
    /// </summary>
    public class TextEditor
    {
        public string text;
        private string _selected;

        public void SelectAll()
        {
            _selected = text;
        }

        public void Copy()
        {
            GUIUtility.systemCopyBuffer = _selected;
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A label on screen.
    /// </summary>
    public class Text
    {
        public string text;
    }

    public class Scrollbar
    {
    }
}
