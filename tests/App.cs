// Starts the app as the Player does, on a fresh engine; each test gets its own save data folder.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRADEVO.Tests
{
    public static class App
    {
        public static string DataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");

        /// <summary>
        /// A new save data folder, then the Player started from the scene.
        /// </summary>
        public static Player.Player Start(string firstScene = "Main")
        {
            var path = Path.Combine(Path.GetTempPath(), "dradevo-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", path);
            return Restart(firstScene);
        }

        /// <summary>
        /// Quits and starts the Player again on the same save data.
        /// </summary>
        public static Player.Player Restart(string firstScene = "Main")
        {
            Host.Reset();
            // The process-wide caches a new process would not have.
            SetStatic(typeof(SaveData), "instance", null);
            SetStatic(typeof(ObjectEditorEvents), "instance", null);
            Main.BootScene.standAlone = null;
            var player = new Player.Player();
            player.Start(firstScene);
            return player;
        }

        /// <summary>
        /// Moves the user's grant dates back a day, then restarts.
        /// </summary>
        public static Player.Player Yesterday()
        {
            var file = Path.Combine(DataPath, "UserModel.json");
            string Day(int d) => DateTime.Today.AddDays(d).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            File.WriteAllText(file, File.ReadAllText(file).Replace(Day(0), Day(-1)));
            return Restart();
        }

        /// <summary>
        /// Saves scene id with one character (h_0001) in it.
        /// </summary>
        public static void SaveScene(int id)
        {
            var scene = new SceneSaveData { id = id, name = "s" + id };
            scene.humans.Add(new HumanSaveData { type = (HumanType)1, scale = Vector3.one });
            SaveData.Load().Save(scene);
        }

        private static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>
        /// Runs the Player's commands, one a line, and returns what they print.
        /// </summary>
        public static string Do(this Player.Player player, params string[] lines)
        {
            var output = "";
            foreach (var line in lines)
            {
                output += player.Execute(line);
            }
            return output;
        }
    }
}
