/*
 * Looks up message text by key through a shared static map, rebuilt whenever the Messages
 * language-change event fires. Lookups go through the Current indexer, which normalizes the key
 * first and returns the key prefixed with "!" when it is missing.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.UI.Messages;

namespace MilaBex.UI
{
    public partial class MessagesMap
    {
        public partial class Mapping
        {
            public static Dictionary<string, string> s_map { get; set; } = new Dictionary<string, string>();

            static Mapping()
            {
                MessagesMap.Mapping.ReGenerateMap();
            }

            public static void ReGenerateMap()
            {
                s_map = GetMessagesMap();
            }

            public string this[string key]
            {
                get
                {
                    // Hyphens are stripped first, so "ui-title.name" becomes "uititle.name".
                    if (key.Contains("-"))
                    {
                        key = key.Replace("-", "");
                    }

                    string[] split = key.Split('.');
                    foreach (var splitKey in split)
                    {
                        // If any dot-separated segment repeats, one underscore is appended, so
                        // "a.b.a" is looked up as "a.b.a_".
                        if (split.Count(x => x == splitKey) > 1)
                        {
                            key += "_";
                            break;
                        }
                    }

                    if (!s_map.TryGetValue(key, out var message))
                    {
                        return $"!{key}";
                    }

                    return message;
                }
            }
        }

        public static Mapping Current;

        static MessagesMap()
        {
            // Keeps s_map matched to the active language for later indexer calls.
            Messages.Messages.OnMessagesLanguageChange += () => Mapping.ReGenerateMap();
            Mapping.ReGenerateMap();
            Current = new Mapping();
        }

        public static string CurrentDictionary(string key)
        {
            // Unlike the indexer, this uses the key unchanged.
            if (!Messages.Messages.CurrentDictionary.TryGetValue(key, out var message))
            {
                return $"!{key}";
            }

            return message;
        }
    }
}
