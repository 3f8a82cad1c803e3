// Stand-in for the Unity engine's Resources and TextAsset: assets the host registers, or files under Resources.root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) => data = Encoding.UTF8.GetBytes(text);
        internal TextAsset(byte[] bytes, string name) { data = bytes; this.name = name; }
        public byte[] bytes => (byte[])data.Clone();
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>(), loaded = new Dictionary<string, Object>();
        static readonly string[] imageExtensions = { ".png", ".jpg", ".jpeg" };

        // A folder laid out like a Unity "Resources" folder: "a/b" loads a/b.<any extension>.
        public static string root { get; set; }

        // The host registers what Unity would find in the build; a GameObject becomes a prefab (out of the scene).
        public static void Register(string path, Object asset)
        {
            if (asset is GameObject go) Engine.AsPrefab(go);
            registered[path] = asset;
        }

        internal static void Clear() { registered.Clear(); loaded.Clear(); root = null; }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registered.TryGetValue(path, out var asset) && asset && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            if (loaded.TryGetValue(path, out asset) && asset && systemTypeInstance.IsInstanceOfType(asset)) return asset;
            if (root == null || !Directory.Exists(Path.GetDirectoryName(Path.Combine(root, path)))) return null;
            var full = Path.Combine(root, path);
            var file = Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f).FirstOrDefault();
            if (file == null) return null;
            var bytes = File.ReadAllBytes(file);
            bool image = imageExtensions.Contains(Path.GetExtension(file).ToLowerInvariant());
            // An image file requested as a TextAsset falls through to the next branch and comes
            // back as its raw bytes. A request for a Sprite gives null. In Unity, an imported .png
            // is a texture rather than a TextAsset, and one imported as a sprite loads as a
            // Sprite.
            if (image && systemTypeInstance.IsAssignableFrom(typeof(Texture2D)))
            {
                var texture = new Texture2D(2, 2);
                if (!texture.LoadImage(bytes)) return null;
                asset = texture;
            }
            else if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) asset = new TextAsset(bytes, "");
            else return null;
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            return asset;
        }

        // Unity's built-in assets (its default font...) always exist: one named instance per path.
        public static T GetBuiltinResource<T>(string path) where T : Object
        {
            var key = "builtin:" + path;
            if (!(Load(key, typeof(T)) is T asset)) registered[key] = asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = Path.GetFileNameWithoutExtension(path);
            return asset;
        }

        /// <summary>
        /// The asset is loaded during this call. Unity's ResourceRequest loads in the background
        /// and finishes on a later frame.
        /// </summary>
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load<T>(path) };

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var key in loaded.Where(kv => ReferenceEquals(kv.Value, assetToUnload)).Select(kv => kv.Key).ToArray()) loaded.Remove(key);
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            GC.Collect();
            return new AsyncOperation();
        }
    }
}
