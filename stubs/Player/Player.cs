// Stand-in for the Unity player: runs frames and turns the typed commands (README) into touches,
// clicks and mouse messages, and prints what is on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Player
{
    public class Player
    {
        private const float COMMAND_SECONDS = 3f;
        private const int GESTURE_FRAMES = 10;

        private struct Entry
        {
            public GameObject gameObject;
            public int depth;
            public bool inCanvas;
        }

        public void Start(string firstScene)
        {
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(firstScene);
            Host.Run(COMMAND_SECONDS);
        }

        public string Execute(string line)
        {
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return "";
            }
            try
            {
                var output = Run(words, line.Trim());
                if (words[0] != "look")
                {
                    Host.Run(COMMAND_SECONDS);
                }
                return output;
            }
            catch (FormatException)
            {
                return $"wrong arguments: {line.Trim()}\n";
            }
            catch (IndexOutOfRangeException)
            {
                return $"missing arguments: {line.Trim()}\n";
            }
        }

        private string Run(string[] words, string line)
        {
            switch (words[0])
            {
                case "look":
                    return Look();
                case "click":
                    return Click(words[1], Nth(words, 2));
                case "type":
                    return Type(words[1], line.Substring(line.IndexOf(words[1], 4, StringComparison.Ordinal) + words[1].Length).TrimStart());
                case "tap":
                    return Tap(words[1], Nth(words, 2));
                case "drag":
                    return Drag(words[1], Number(words[2]), Number(words[3]));
                case "swipe":
                    Swipe(int.Parse(words[1]), Number(words[2]), Number(words[3]));
                    return "";
                case "pinch":
                    Pinch(Number(words[1]));
                    return "";
                case "key":
                    Host.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    return "";
                case "wait":
                    Host.Run(Number(words[1]));
                    return "";
            }
            return $"unknown command: {words[0]}\n";
        }

        private static int Nth(string[] words, int index)
        {
            return words.Length > index ? int.Parse(words[index]) : 1;
        }

        private static float Number(string word)
        {
            return float.Parse(word, CultureInfo.InvariantCulture);
        }

        public string Look()
        {
            var builder = new StringBuilder();
            foreach (var entry in Visible())
            {
                builder.Append(' ', entry.depth * 2).Append(entry.gameObject.name);
                if (entry.inCanvas)
                {
                    DescribeUI(entry.gameObject, builder);
                }
                else
                {
                    var transform = entry.gameObject.transform;
                    builder.Append(" pos ").Append(Format(transform.position))
                        .Append(" rot ").Append(Format(transform.eulerAngles))
                        .Append(" scale ").Append(Format(transform.localScale));
                }
                builder.Append('\n');
            }
            return builder.ToString();
        }

        private static void DescribeUI(GameObject gameObject, StringBuilder builder)
        {
            var text = gameObject.GetComponent<Text>();
            if (text != null)
            {
                builder.Append(" \"").Append(Escape(text.text)).Append('"');
            }
            var field = gameObject.GetComponent<InputField>();
            if (field != null)
            {
                builder.Append(" [field \"").Append(Escape(field.text)).Append("\"]");
            }
            var button = gameObject.GetComponent<Button>();
            if (button != null)
            {
                builder.Append(Clickable(button) ? " [button]" : " [button off]");
            }
            var rawImage = gameObject.GetComponent<RawImage>();
            if (rawImage != null && rawImage.texture != null)
            {
                builder.Append(" [icon ").Append(rawImage.texture.name).Append(']');
            }
        }

        private static string Escape(string text)
        {
            return (text ?? "").Replace("\n", "\\n");
        }

        private static string Format(Vector3 v)
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", Round(v.x), Round(v.y), Round(v.z));
        }

        private static double Round(float value)
        {
            // Adding 0.0 turns a rounded -0 into 0.
            return Math.Round(value, 1) + 0.0;
        }

        private static List<Entry> Visible()
        {
            var entries = new List<Entry>();
            foreach (var root in Host.RootObjects())
            {
                Collect(root.transform, 0, false, entries);
            }
            return entries;
        }

        private static void Collect(Transform transform, int depth, bool inCanvas, List<Entry> entries)
        {
            var gameObject = transform.gameObject;
            var group = gameObject.GetComponent<CanvasGroup>();
            // "[DOTween]" and the like are the stand-ins' own hidden runners.
            if (!gameObject.activeSelf || (group != null && group.alpha <= 0f) || gameObject.name.StartsWith("["))
            {
                return;
            }
            inCanvas |= gameObject.GetComponent<Canvas>() != null;
            entries.Add(new Entry { gameObject = gameObject, depth = depth, inCanvas = inCanvas });
            foreach (Transform child in transform)
            {
                Collect(child, depth + 1, inCanvas, entries);
            }
        }

        private static bool Clickable(Button button)
        {
            if (!button.interactable || !button.enabled || !button.gameObject.activeInHierarchy)
            {
                return false;
            }
            for (var transform = button.transform; transform != null; transform = transform.parent)
            {
                var group = transform.GetComponent<CanvasGroup>();
                if (group != null && !group.interactable)
                {
                    return false;
                }
            }
            return true;
        }

        private static GameObject Find(string name, int nth, Func<GameObject, bool> match)
        {
            return Visible().Select(e => e.gameObject).Where(g => g.name == name && match(g)).Skip(nth - 1).FirstOrDefault();
        }

        private string Click(string name, int nth)
        {
            var gameObject = Find(name, nth, g => g.GetComponent<Button>() != null);
            if (gameObject == null)
            {
                return $"no button {name}\n";
            }
            var button = gameObject.GetComponent<Button>();
            if (!Clickable(button))
            {
                return $"{name} is off\n";
            }
            button.onClick.Invoke();
            return "";
        }

        private string Type(string name, string text)
        {
            var gameObject = Find(name, 1, g => g.GetComponent<InputField>() != null);
            if (gameObject == null)
            {
                return $"no field {name}\n";
            }
            gameObject.GetComponent<InputField>().text = text;
            return "";
        }

        private string Tap(string name, int nth)
        {
            var gameObject = Find(name, nth, g => true);
            if (gameObject == null)
            {
                return $"no object {name}\n";
            }
            gameObject.SendMessage("OnMouseDown");
            gameObject.SendMessage("OnMouseUp");
            gameObject.SendMessage("OnMouseUpAsButton");
            return "";
        }

        private string Drag(string name, float dx, float dy)
        {
            var gameObject = Find(name, 1, g => true);
            if (gameObject == null)
            {
                return $"no object {name}\n";
            }
            var position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
            var step = new Vector3(dx, dy, 0f) / GESTURE_FRAMES;
            Host.SetMousePosition(position);
            gameObject.SendMessage("OnMouseDown");
            Host.Step();
            for (int i = 0; i < GESTURE_FRAMES; i++)
            {
                position += step;
                Host.SetMousePosition(position);
                gameObject.SendMessage("OnMouseDrag");
                Host.Step();
            }
            gameObject.SendMessage("OnMouseUp");
            return "";
        }

        private void Swipe(int fingers, float dx, float dy)
        {
            var starts = new Vector2[fingers];
            for (int i = 0; i < fingers; i++)
            {
                starts[i] = new Vector2(Screen.width / 2f + (i - (fingers - 1) / 2f) * 200f, Screen.height / 2f);
            }
            var steps = Enumerable.Repeat(new Vector2(dx, dy) / GESTURE_FRAMES, fingers).ToArray();
            Gesture(starts, steps);
        }

        private void Pinch(float factor)
        {
            const float distance = 800f;
            var center = new Vector2(Screen.width / 2f, Screen.height / 2f);
            var starts = new[] { center - new Vector2(distance / 2f, 0f), center + new Vector2(distance / 2f, 0f) };
            var move = (distance * factor - distance) / 2f / GESTURE_FRAMES;
            Gesture(starts, new[] { new Vector2(-move, 0f), new Vector2(move, 0f) });
        }

        private static void Gesture(Vector2[] starts, Vector2[] steps)
        {
            var positions = (Vector2[])starts.Clone();
            Touches(positions, null, TouchPhase.Began);
            for (int frame = 0; frame < GESTURE_FRAMES; frame++)
            {
                for (int i = 0; i < positions.Length; i++)
                {
                    positions[i] += steps[i];
                }
                Touches(positions, steps, TouchPhase.Moved);
            }
            Touches(positions, null, TouchPhase.Ended);
            Host.SetTouches();
        }

        private static void Touches(Vector2[] positions, Vector2[] deltas, TouchPhase phase)
        {
            var touches = new Touch[positions.Length];
            for (int i = 0; i < positions.Length; i++)
            {
                touches[i] = new Touch { fingerId = i, position = positions[i], deltaPosition = deltas == null ? Vector2.zero : deltas[i], phase = phase };
            }
            Host.SetTouches(touches);
            Host.Step();
        }
    }
}
