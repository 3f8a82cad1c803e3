/*
 * Holds one category of color choices: a group type string, its color selections, a translation
 * key and, for grouped categories, a set of sub-color selections. Instances can only be built
 * through the two factory methods, which differ only in the IsGrouped flag and in whether
 * sub-selections are kept. Both input sequences are copied into arrays at construction, so later
 * changes to the caller's sequences do not show through, and a null sequence throws there.
 */
using System.Collections.Generic;
using System.Linq;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class CategoryColorSelection
    {
        private readonly ColorSelection[] _colorSelections;

        public string TransferableGroupType { get; }

        public IReadOnlyCollection<ColorSelection> ColorSelections
        {
            get { return _colorSelections; }
        }

        public string TranslationKey { get; }

        public bool IsGrouped { get; }

        private readonly SubColorSelection[] _groupedSubColorSelections;

        public IReadOnlyCollection<SubColorSelection> GroupedSubColorSelections
        {
            get { return _groupedSubColorSelections; }
        }

        private CategoryColorSelection(string transferableGroupType, IEnumerable<ColorSelection> colorSelections,
            string translationKey, bool isGrouped, IEnumerable<SubColorSelection> groupedSubColorSelection)
        {
            TransferableGroupType = transferableGroupType;
            _colorSelections = colorSelections.ToArray();
            TranslationKey = translationKey;
            IsGrouped = isGrouped;
            _groupedSubColorSelections = groupedSubColorSelection.ToArray();
        }

        /// <summary>
        /// Builds an ungrouped category: IsGrouped is false and GroupedSubColorSelections is an
        /// empty collection rather than null.
        /// </summary>
        public static CategoryColorSelection Create(string transferableGroupType,
            IEnumerable<ColorSelection> colorSelections,
            string translationKey = "V1.Studio.ColorSelection.Color")
        {
            return new CategoryColorSelection(transferableGroupType, colorSelections, translationKey, false, Enumerable.Empty<SubColorSelection>());
        }

        /// <summary>
        /// Builds a grouped category: IsGrouped is true and the given sub-selections are kept in
        /// order.
        /// </summary>
        public static CategoryColorSelection CreateGrouped(string transferableGroupType,
            IEnumerable<ColorSelection> colorSelections, string translationKey,
            IEnumerable<SubColorSelection> groupedSubColorSelections)
        {
            return new CategoryColorSelection(transferableGroupType, colorSelections, translationKey, true, groupedSubColorSelections);
        }
    }
}
