// Stand-in for the Unity engine's JsonUtility: JSON of the fields Unity serializes (public or [SerializeField], of serializable types).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// ToJson reads the serialized fields by reflection, base classes first, and writes nested
    /// objects up to ten levels deep. FromJson and FromJsonOverwrite parse the text into
    /// dictionaries, lists, strings, booleans and number text. Fill then copies each matching
    /// field, and it keeps the current value when the JSON value has the wrong kind.
    /// </summary>
    public static class JsonUtility
    {
        const int MaxDepth = 10;
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            // This stub creates a type derived from UnityEngine.Object like any other type.
            // Unity's FromJson rejects such types with an ArgumentException and leaves them to
            // FromJsonOverwrite.
            var obj = Create(type);
            Fill(obj, new Parser(json).ParseValue() as Dictionary<string, object> ?? throw new ArgumentException("JSON parse error: a JSON object was expected."), 0);
            return obj;
        }
        public static void FromJsonOverwrite(string json, object objectToOverwrite) =>
            Fill(objectToOverwrite, new Parser(json).ParseValue() as Dictionary<string, object> ?? throw new ArgumentException("JSON parse error: a JSON object was expected."), 0);

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            var chain = new List<Type>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ValueType); t = t.BaseType) chain.Insert(0, t);
            return chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serializable(f.FieldType, true));
        }
        static bool Serializable(Type t, bool allowList) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || allowList && t.IsArray && t.GetArrayRank() == 1 && Serializable(t.GetElementType(), false)
            || allowList && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], false)
            || !t.IsArray && !t.IsGenericType && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && (t.IsSerializable || t.IsValueType && t.Assembly == typeof(Object).Assembly);

        static void Indent(StringBuilder sb, bool pretty, int depth) { if (pretty) sb.Append('\n').Append(' ', depth * 4); }
        static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            (obj as ISerializationCallbackReceiver)?.OnBeforeSerialize();
            sb.Append('{');
            bool first = true;
            if (depth < MaxDepth)
                foreach (var f in Fields(obj.GetType()))
                {
                    if (!first) sb.Append(',');
                    first = false;
                    Indent(sb, pretty, depth + 1);
                    WriteString(sb, f.Name);
                    sb.Append(pretty ? ": " : ":");
                    WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
                }
            if (!first) Indent(sb, pretty, depth);
            sb.Append('}');
        }
        static void WriteValue(StringBuilder sb, object v, Type type, bool pretty, int depth)
        {
            if (type == typeof(string)) WriteString(sb, (string)v ?? "");
            else if (type == typeof(bool)) sb.Append((bool)v ? "true" : "false");
            else if (type.IsEnum) sb.Append(System.Convert.ToInt64(v, inv).ToString(inv));
            else if (type == typeof(float)) sb.Append(((float)v).ToString("R", inv));
            else if (type == typeof(double)) sb.Append(((double)v).ToString("R", inv));
            else if (type == typeof(char)) sb.Append((int)(char)v);
            else if (type.IsPrimitive) sb.Append(System.Convert.ToString(v, inv));
            else if (typeof(Object).IsAssignableFrom(type)) sb.Append("{\"instanceID\":").Append(v is Object o && o ? o.GetInstanceID() : 0).Append('}');
            else if (type.IsArray || type.IsGenericType)
            {
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                sb.Append('[');
                int i = 0;
                foreach (var e in (IEnumerable)v ?? Array.Empty<object>())
                {
                    if (i++ > 0) sb.Append(',');
                    Indent(sb, pretty, depth + 1);
                    WriteValue(sb, e, element, pretty, depth + 1);
                }
                if (i > 0) Indent(sb, pretty, depth);
                sb.Append(']');
            }
            else WriteObject(sb, v ?? Create(type), pretty, depth);
        }
        static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var c in s)
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
                }
            sb.Append('"');
        }

        static void Fill(object obj, Dictionary<string, object> json, int depth)
        {
            foreach (var f in Fields(obj.GetType()))
                if (json.TryGetValue(f.Name, out var v)) f.SetValue(obj, Convert(v, f.FieldType, f.GetValue(obj), depth + 1));
            (obj as ISerializationCallbackReceiver)?.OnAfterDeserialize();
        }
        static object Convert(object v, Type type, object current, int depth)
        {
            if (type == typeof(string)) return v as string ?? (v is Num ns ? ns.text : current);
            if (type == typeof(bool)) return v is bool b ? b : current;
            if (type.IsEnum) return v is Num ne ? Enum.ToObject(type, ne.To(typeof(long))) : current;
            if (type == typeof(char)) return v is Num nc ? (char)(int)nc.To(typeof(int)) : current;
            if (type.IsPrimitive) return v is Num n ? n.To(type) : v is string s && double.TryParse(s, NumberStyles.Float, inv, out _) ? new Num { text = s }.To(type) : current;
            if (typeof(Object).IsAssignableFrom(type)) return current;
            if (type.IsArray || type.IsGenericType)
            {
                if (!(v is List<object> list)) return current;
                var element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = list.Select(e => Convert(e, element, element.IsValueType ? Activator.CreateInstance(element) : null, depth + 1)).ToArray();
                if (type.IsArray) { var a = Array.CreateInstance(element, items.Length); Array.Copy(items, a, items.Length); return a; }
                var l = (IList)Activator.CreateInstance(type);
                foreach (var e in items) l.Add(e);
                return l;
            }
            if (!(v is Dictionary<string, object> dict) || depth > MaxDepth) return current;
            var obj = current ?? Create(type);
            Fill(obj, dict, depth);
            return obj;
        }

        // Like the engine, a class without a parameterless constructor is made without running one.
        static object Create(Type type) =>
            type.IsValueType || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(type, true)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);

        sealed class Num
        {
            public string text;
            public object To(Type t) =>
                t == typeof(float) || t == typeof(double) ? System.Convert.ChangeType(double.Parse(text, NumberStyles.Float, inv), t, inv)
                : System.Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, inv), t, inv);
        }

        sealed class Parser
        {
            readonly string s;
            int i;
            public Parser(string s) => this.s = s;
            void Skip() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
            Exception Error() => new ArgumentException($"JSON parse error at {i}.");
            void Expect(char c) { Skip(); if (i >= s.Length || s[i] != c) throw Error(); i++; }
            public object ParseValue()
            {
                Skip();
                if (i >= s.Length) throw Error();
                switch (s[i])
                {
                    case '{':
                        i++;
                        var d = new Dictionary<string, object>();
                        Skip();
                        if (s[i] == '}') { i++; return d; }
                        while (true)
                        {
                            Skip();
                            var key = ParseString();
                            Expect(':');
                            d[key] = ParseValue();
                            Skip();
                            if (i < s.Length && s[i] == ',') { i++; continue; }
                            Expect('}');
                            return d;
                        }
                    case '[':
                        i++;
                        var l = new List<object>();
                        Skip();
                        if (s[i] == ']') { i++; return l; }
                        while (true)
                        {
                            l.Add(ParseValue());
                            Skip();
                            if (i < s.Length && s[i] == ',') { i++; continue; }
                            Expect(']');
                            return l;
                        }
                    case '"': return ParseString();
                    default:
                        int start = i;
                        while (i < s.Length && ",:]} \t\r\n".IndexOf(s[i]) < 0) i++;
                        var word = s.Substring(start, i - start);
                        if (word == "true") return true;
                        if (word == "false") return false;
                        if (word == "null") return null;
                        if (double.TryParse(word, NumberStyles.Float, inv, out _)) return new Num { text = word };
                        throw Error();
                }
            }
            string ParseString()
            {
                if (i >= s.Length || s[i] != '"') throw Error();
                i++;
                var sb = new StringBuilder();
                while (i < s.Length && s[i] != '"')
                {
                    char c = s[i++];
                    if (c != '\\') { sb.Append(c); continue; }
                    c = s[i++];
                    switch (c)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber, inv)); i += 4; break;
                        default: sb.Append(c); break;
                    }
                }
                if (i >= s.Length) throw Error();
                i++;
                return sb.ToString();
            }
        }
    }
}
