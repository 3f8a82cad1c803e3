// Stand-in for the Unity engine's AssetBundle: the stand-in's bundle file is a zip archive whose entries are the asset paths, or a folder whose files are raw entries (file X is TextAsset X.bytes, and an image file X also Texture2D X); entries load as TextAsset, .png/.jpg ones as Texture2D.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }
    public class AssetBundleRequest : ResourceRequest { }

    public class AssetBundle : Object
    {
        Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0);
        public static AssetBundle LoadFromFile(string path, uint crc)
        {
            try
            {
                var bundle = new AssetBundle { name = Path.GetFileName(path) };
                if (Directory.Exists(path))
                {
                    foreach (var file in Directory.GetFiles(path))
                    {
                        var name = Path.GetFileName(file);
                        bundle.entries[name + ".bytes"] = File.ReadAllBytes(file);
                        // An image file is also the texture of its own name, as a built bundle holds the imported image.
                        if (Path.GetExtension(name).ToLowerInvariant() is ".png" or ".jpg" or ".jpeg") bundle.entries[name] = bundle.entries[name + ".bytes"];
                    }
                    return bundle;
                }
                using (var zip = ZipFile.OpenRead(path))
                    foreach (var e in zip.Entries.Where(e => e.Name != ""))
                        using (var s = e.Open())
                        using (var m = new MemoryStream()) { s.CopyTo(m); bundle.entries[e.FullName] = m.ToArray(); }
                return bundle;
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is UnauthorizedAccessException)
            {
                Debug.LogError($"Unable to open archive file: {path}");
                return null;
            }
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => LoadFromFileAsync(path, 0);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path, crc) };

        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type)
        {
            if (destroyed || !entries.TryGetValue(name, out var bytes)) return null;
            var ext = Path.GetExtension(name).ToLowerInvariant();
            Object asset;
            if ((ext == ".png" || ext == ".jpg" || ext == ".jpeg") && type.IsAssignableFrom(typeof(Texture2D)))
            {
                var texture = new Texture2D(2, 2);
                if (!texture.LoadImage(bytes)) return null;
                asset = texture;
            }
            else if (type.IsAssignableFrom(typeof(TextAsset))) asset = new TextAsset(bytes, "");
            else return null;
            asset.name = Path.GetFileNameWithoutExtension(name);
            return asset;
        }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object => new AssetBundleRequest { asset = LoadAsset<T>(name) };

        public void Unload(bool unloadAllLoadedObjects) => entries.Clear();
    }
}
