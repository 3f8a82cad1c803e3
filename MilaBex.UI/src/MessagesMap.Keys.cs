using System.Collections.Generic;
using System.Linq;

namespace MilaBex.UI
{
    public partial class MessagesMap
    {
        public partial class Mapping
        {
            /// <summary>
            /// The current language's messages by key, each key normalized as the indexer does: no
            /// hyphens, and one underscore appended when a segment repeats.
            /// </summary>
            private static Dictionary<string, string> GetMessagesMap()
            {
                return Messages.MessagesLoader.Flatten(Messages.Messages.Current, Normalize);
            }

            private static string Normalize(string key)
            {
                key = key.Replace("-", "");
                var split = key.Split('.');
                return split.Any(segment => split.Count(x => x == segment) > 1) ? key + "_" : key;
            }
        }
    }
}
