using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MilaBex.UI.Messages
{
    /// <summary>
    /// Builds the message tables of each language. No text tables come with the code, so every
    /// message reads as its own key path, for example "Common.About".
    /// </summary>
    public static class MessagesLoader
    {
        public static readonly string[] LanguageCodes = { "en", "ja" };

        public static Dictionary<string, Messages> Load()
        {
            return LanguageCodes.ToDictionary(code => code, code => (Messages) Build(typeof(Messages), null));
        }

        /// <summary>
        /// Per language, every message by its key path.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> LoadDictionary()
        {
            return LanguageCodes.ToDictionary(code => code, code => Flatten(Build(typeof(Messages), null), path => path));
        }

        /// <summary>
        /// Key path segment of a member: a member named after its own class carries a trailing
        /// underscore in code (AgeLimit_ in class AgeLimit), which is not part of the path.
        /// </summary>
        private static string Segment(string name, Type declaringType)
        {
            var trimmed = name.TrimEnd('_');
            return trimmed == declaringType.Name ? trimmed : name;
        }

        private static string Join(string path, string segment) => path == null ? segment : path + "." + segment;

        private static object Build(Type type, string path)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var arguments = constructor.GetParameters().Select(parameter =>
            {
                var key = Join(path, Segment(parameter.Name, type));
                if (parameter.ParameterType == typeof(string)) return key;
                if (parameter.ParameterType.IsValueType) return Activator.CreateInstance(parameter.ParameterType);
                return Build(parameter.ParameterType, key);
            }).ToArray();
            return constructor.Invoke(arguments);
        }

        /// <summary>
        /// Every string of a message tree by its key path, the key passed through keyOf.
        /// </summary>
        public static Dictionary<string, string> Flatten(object messages, Func<string, string> keyOf)
        {
            var result = new Dictionary<string, string>();
            Flatten(messages, null, keyOf, result);
            return result;
        }

        private static void Flatten(object node, string path, Func<string, string> keyOf, Dictionary<string, string> result)
        {
            var type = node.GetType();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = property.GetValue(node);
                var key = Join(path, Segment(property.Name, type));
                if (value is string text)
                {
                    result[keyOf(key)] = text;
                }
                else if (value != null && type.Namespace != null && value.GetType().Namespace.StartsWith(typeof(Messages).Namespace, StringComparison.Ordinal))
                {
                    Flatten(value, key, keyOf, result);
                }
            }
        }
    }
}
