// Stand-in for the Unity engine's Material, Shader and MaterialPropertyBlock: properties and keywords kept in dictionaries; shaders are never run.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> registry = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();
        static readonly List<string> names = new List<string>();
        internal readonly HashSet<int> properties = new HashSet<int>();

        Shader() { }

        public int renderQueue { get; set; } = 2000;

        /// <summary>The application's shaders are built in, so every name finds one; the same name gives the same shader.</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (registry)
            {
                // Any name, even one never seen before, gets a shader here; Unity's Shader.Find
                // returns null when no shader by that name is found.
                if (!registry.TryGetValue(name, out var s) || !s) registry[name] = s = new Shader { name = name };
                return s;
            }
        }

        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                if (!ids.TryGetValue(name, out var id)) { ids[name] = id = names.Count; names.Add(name); }
                return id;
            }
        }

        internal static string IDToName(int id) { lock (ids) return id >= 0 && id < names.Count ? names[id] : null; }
    }

    public class Material : Object
    {
        Dictionary<int, float> _floats = new Dictionary<int, float>();
        Dictionary<int, Vector4> _vectors = new Dictionary<int, Vector4>();
        Dictionary<int, Matrix4x4> _matrices = new Dictionary<int, Matrix4x4>();
        Dictionary<int, Texture> _textures = new Dictionary<int, Texture>();
        Dictionary<int, Vector4> _textureST = new Dictionary<int, Vector4>();
        Dictionary<string, string> _tags = new Dictionary<string, string>();
        List<string> _keywords = new List<string>();
        Shader _shader;
        int _renderQueue = -1;

        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { CopyPropertiesFromMaterial(source); shader = source.shader; name = source.name; _renderQueue = source._renderQueue; }

        public Shader shader
        {
            get => _shader;
            set { _shader = value; if (value) lock (value.properties) value.properties.UnionWith(AllIds()); }
        }

        /// <summary>-1 (the default) means the shader's queue.</summary>
        public int renderQueue { get => _renderQueue >= 0 ? _renderQueue : _shader ? _shader.renderQueue : 2000; set => _renderQueue = value; }

        IEnumerable<int> AllIds() => _floats.Keys.Concat(_vectors.Keys).Concat(_matrices.Keys).Concat(_textures.Keys);

        void Declare(int id) { if (_shader) lock (_shader.properties) _shader.properties.Add(id); }

        /// <summary>True for a property that this material or another of its shader has been given: the shader's properties are learnt from use.</summary>
        public bool HasProperty(int nameID)
        {
            // A value set on this material counts even if no shader declares it. Unity's
            // Material.HasProperty reports only the properties that the shader declares.
            if (_floats.ContainsKey(nameID) || _vectors.ContainsKey(nameID) || _matrices.ContainsKey(nameID) || _textures.ContainsKey(nameID)) return true;
            if (!_shader) return false;
            lock (_shader.properties) return _shader.properties.Contains(nameID);
        }
        public bool HasProperty(string name) => HasProperty(Shader.PropertyToID(name));

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

        public void SetFloat(int nameID, float value) { _floats[nameID] = value; Declare(nameID); }
        public void SetFloat(string name, float value) => SetFloat(Shader.PropertyToID(name), value);
        /// <summary>
        /// A property that was never set reads 0 here. In Unity a material starts with its shader's
        /// default values, so an unset property reads that default.
        /// </summary>
        public float GetFloat(int nameID) => _floats.TryGetValue(nameID, out var v) ? v : 0f;
        public float GetFloat(string name) => GetFloat(Shader.PropertyToID(name));
        public void SetInt(string name, int value) => SetFloat(name, value);
        public int GetInt(string name) => (int)GetFloat(name);

        public void SetVector(int nameID, Vector4 value) { _vectors[nameID] = value; Declare(nameID); }
        public void SetVector(string name, Vector4 value) => SetVector(Shader.PropertyToID(name), value);
        public Vector4 GetVector(int nameID) => _vectors.TryGetValue(nameID, out var v) ? v : Vector4.zero;
        public void SetColor(int nameID, Color value) => SetVector(nameID, new Vector4(value.r, value.g, value.b, value.a));
        public void SetColor(string name, Color value) => SetColor(Shader.PropertyToID(name), value);
        public Color GetColor(int nameID) { var v = GetVector(nameID); return new Color(v.x, v.y, v.z, v.w); }
        public Color GetColor(string name) => GetColor(Shader.PropertyToID(name));

        public void SetMatrix(int nameID, Matrix4x4 value) { _matrices[nameID] = value; Declare(nameID); }
        public void SetMatrix(string name, Matrix4x4 value) => SetMatrix(Shader.PropertyToID(name), value);

        public void SetTexture(int nameID, Texture value) { _textures[nameID] = value; Declare(nameID); }
        public void SetTexture(string name, Texture value) => SetTexture(Shader.PropertyToID(name), value);
        public Texture GetTexture(int nameID) => _textures.TryGetValue(nameID, out var v) ? v : null;
        public Texture GetTexture(string name) => GetTexture(Shader.PropertyToID(name));
        public string[] GetTexturePropertyNames() => _textures.Keys.Select(Shader.IDToName).ToArray();
        public void SetTextureScale(int nameID, Vector2 value) { var st = _textureST.TryGetValue(nameID, out var v) ? v : new Vector4(1, 1, 0, 0); _textureST[nameID] = new Vector4(value.x, value.y, st.z, st.w); }
        public void SetTextureOffset(int nameID, Vector2 value) { var st = _textureST.TryGetValue(nameID, out var v) ? v : new Vector4(1, 1, 0, 0); _textureST[nameID] = new Vector4(st.x, st.y, value.x, value.y); }

        public string[] shaderKeywords { get => _keywords.ToArray(); set => _keywords = value?.Distinct().ToList() ?? new List<string>(); }
        public void EnableKeyword(string keyword) { if (!_keywords.Contains(keyword)) _keywords.Add(keyword); }
        public void DisableKeyword(string keyword) => _keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => _keywords.Contains(keyword);

        public void SetOverrideTag(string tag, string val) { if (string.IsNullOrEmpty(val)) _tags.Remove(tag); else _tags[tag] = val; }

        /// <summary>Copies every property value and the keywords; the shader stays.</summary>
        public void CopyPropertiesFromMaterial(Material mat)
        {
            _floats = new Dictionary<int, float>(mat._floats);
            _vectors = new Dictionary<int, Vector4>(mat._vectors);
            _matrices = new Dictionary<int, Matrix4x4>(mat._matrices);
            _textures = new Dictionary<int, Texture>(mat._textures);
            _textureST = new Dictionary<int, Vector4>(mat._textureST);
            _tags = new Dictionary<string, string>(mat._tags);
            _keywords = new List<string>(mat._keywords);
            if (_shader) lock (_shader.properties) _shader.properties.UnionWith(AllIds());
        }
    }

    /// <summary>Per-draw overrides, kept as given.</summary>
    public sealed class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> values = new Dictionary<int, object>();
        public void SetFloat(string name, float value) => values[Shader.PropertyToID(name)] = value;
        public void SetColor(string name, Color value) => values[Shader.PropertyToID(name)] = value;
        public void SetVector(string name, Vector4 value) => values[Shader.PropertyToID(name)] = value;
    }
}
