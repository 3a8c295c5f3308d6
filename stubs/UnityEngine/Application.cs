// Stand-in for Unity's UnityEngine.Application, Debug and PlayerPrefs: the save folder (PERSISTENT_DATA_PATH or a
// per-user folder), logging to standard error, and preferences kept in one JSON file there.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying => true;

        public static string persistentDataPath
        {
            get
            {
                Engine.NotInConstructor("Application.persistentDataPath");
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "DRADEVO");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        void Log(object message);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;

        public void Log(object message)
        {
            if (logEnabled) Console.Error.WriteLine(message);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();

        public static void Log(object message) => unityLogger.Log(message);
        /// <summary>
        /// Errors go through the same Log call with an "Error: " prefix, so turning logEnabled off
        /// hides them too; Unity passes them on with the Error log type instead of changing the
        /// text.
        /// </summary>
        public static void LogError(object message) => unityLogger.Log("Error: " + message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        /// <summary>
        /// The context object is ignored here, while Unity attaches it to the log entry.
        /// </summary>
        public static void LogErrorFormat(Object context, string format, params object[] args) => LogErrorFormat(format, args);
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_Values;
        private static string s_Folder;
        private static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        private static string FilePath => Path.Combine(s_Folder, "PlayerPrefs.json");

        // Loads the file of the current persistentDataPath the first time (and again after the path changed).
        private static Dictionary<string, object> Values
        {
            get
            {
                var folder = Application.persistentDataPath;
                if (s_Values == null || folder != s_Folder)
                {
                    s_Folder = folder;
                    s_Values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(FilePath), s_Settings) ?? new Dictionary<string, object>()
                        : new Dictionary<string, object>();
                }
                return s_Values;
            }
        }

        internal static void Drop()
        {
            s_Values = null;
            s_Folder = null;
        }

        public static void SetString(string key, string value) => Values[key] = value;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static void Save()
        {
            var values = Values;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
