/*
 * A top-level section holding a key, a label and child sections. The key may be a string or a
 * MaterialPathWithKey.
 */
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class TopCategory : ISection
    {
        private readonly object _key;
        public readonly string translationKey;
        public readonly ISection[] childSections;

        public object Key => _key;

        public TopCategory(object key, string translationKey, IEnumerable<ISection> childSections)
        {
            _key
                = key;
            this.translationKey
                = translationKey;
            // Copied to an array so later changes to the caller's list are not seen.
            this.childSections
                = childSections.ToArray();
        }
    }
}
