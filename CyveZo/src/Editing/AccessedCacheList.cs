/*
 * Records which cache keys have been accessed, with a separate set for default keys and one for
 * specific keys. Concrete trackers only fix the two key types. Callers mark keys as they access
 * them and call Clear to start a new round.
 */
using System.Collections.Generic;
using CyveZo.Common.SpecificTypes;
namespace CyveZo.Editing {
    public abstract class AccessedCacheList<DefaultKey, SpecificKey> {
        /// <summary>
        /// Both properties return the live sets, not copies, so a caller holding one sees later
        /// marks and clears.
        /// </summary>
        public IReadOnlyCollection<DefaultKey> AccessedDefaultKeys => accessedDefaultKeys;
        public IReadOnlyCollection<SpecificKey> AccessedSpecificKeys => accessedSpecificKeys;

        private HashSet<DefaultKey> accessedDefaultKeys = new HashSet<DefaultKey>();
        private HashSet<SpecificKey> accessedSpecificKeys = new HashSet<SpecificKey>();

        protected AccessedCacheList() {}

        public void Clear() {
            accessedDefaultKeys.Clear();
            accessedSpecificKeys.Clear();
        }
   
        /// <summary>
        /// HashSet.Add ignores duplicates, so marking the same key twice still records it once.
        /// </summary>
        public void MarkDefaultKeyAccessed(DefaultKey defaultKey) {
            accessedDefaultKeys.Add(defaultKey);
        }

        public void MarkSpecificKeyAccessed(SpecificKey specificKey) {
            accessedSpecificKeys.Add(specificKey);
        }
    }
}
