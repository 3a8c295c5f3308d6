// Stand-in for Unity's UnityEngine.Resources: a builder registered with Host.RegisterResource (built once), else
// a file under <output>/Resources with that path and any extension (text -> TextAsset, anything else -> a blank
// object of the asked type named after the file), else null.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (Engine.ResourceBuilders.TryGetValue(path, out var build))
            {
                if (!Engine.ResourceCache.TryGetValue(path, out var built))
                {
                    built = build();
                    Engine.ResourceCache[path] = built;
                }
                return Match(built, systemTypeInstance);
            }
            var file = FindFile(path);
            if (file == null) return null;
            bool text = s_TextExtensions.Contains(Path.GetExtension(file).ToLowerInvariant());
            var type = systemTypeInstance;
            // With no type asked, any file that is not text is treated as a GameObject, so an
            // image file loaded this way gives no texture, unlike Unity.
            if (type == typeof(Object)) type = text ? typeof(TextAsset) : typeof(GameObject);
            else if (typeof(Component).IsAssignableFrom(type)) type = typeof(GameObject);
            string key = path + "|" + type.FullName;
            if (!Engine.ResourceCache.TryGetValue(key, out var asset) || asset == null)
            {
                asset = FromFile(file, type);
                Engine.ResourceCache[key] = asset;
            }
            return Match(asset, systemTypeInstance);
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        // Loads at once; a coroutine yielding the request still resumes only in a later frame.
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest { asset = Load(path, type) };
            request.Complete();
            return request;
        }

        private static Object Match(Object asset, Type type)
        {
            if (asset == null) return null;
            if (type.IsInstanceOfType(asset)) return asset;
            var go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go == null) return null;
            if (type == typeof(GameObject)) return go;
            return typeof(Component).IsAssignableFrom(type) ? go.GetComponent(type) : null;
        }

        private static string FindFile(string path)
        {
            var full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            var directory = Path.GetDirectoryName(full);
            var stem = Path.GetFileName(full);
            if (!Directory.Exists(directory)) return null;
            // A path that names the file together with its extension is matched as well, while
            // Unity expects the extension to be left out.
            return Directory.GetFiles(directory)
                .Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase))
                .Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileName(f), stem, StringComparison.OrdinalIgnoreCase))
                .OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault();
        }

        private static readonly string[] s_TextExtensions = { ".txt", ".json", ".csv", ".xml", ".bytes", ".yaml", ".html", ".htm", ".md", ".fnt" };

        private static Object FromFile(string file, Type type)
        {
            string name = Path.GetFileNameWithoutExtension(file);
            Object asset;
            if (type == typeof(TextAsset))
            {
                asset = new TextAsset(File.ReadAllBytes(file));
            }
            else if (type == typeof(GameObject))
            {
                return Host.Prefab(name, null);
            }
            else if (type == typeof(Texture) || type == typeof(Texture2D))
            {
                var size = PngSize(file);
                // Only the width and height come from the file; its pixels are not read.
                asset = new Texture2D(size.Item1, size.Item2);
            }
            else if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = ScriptableObject.CreateInstance(type);
            }
            else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                asset = (Object)Activator.CreateInstance(type);
            }
            else
            {
                return null;
            }
            asset.name = name;
            return asset;
        }

        // The size in a PNG header, or 1x1 for a placeholder file.
        private static (int, int) PngSize(string file)
        {
            var head = new byte[24];
            using (var stream = File.OpenRead(file))
            {
                if (stream.Read(head, 0, 24) < 24 || head[1] != 'P' || head[2] != 'N' || head[3] != 'G') return (1, 1);
            }
            int w = (head[16] << 24) | (head[17] << 16) | (head[18] << 8) | head[19];
            int h = (head[20] << 24) | (head[21] << 16) | (head[22] << 8) | head[23];
            return (w, h);
        }
    }
}
