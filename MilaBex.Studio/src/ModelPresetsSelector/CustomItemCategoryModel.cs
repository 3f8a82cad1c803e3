/*
 * Represents a custom item category whose identity is its group type string. Its display label is
 * looked up in the current message map by translation key, and UpdateLanguage repeats that lookup
 * after a language change.
 */
using System;
using MilaBex.UI;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class CustomItemCategoryModel : IEquatable<CustomItemCategoryModel>
    {
        public string TransferableGroupType { get; }
        public string TranslatedLabel { get; private set; }
        public string TranslationKey { get; }

        public CustomItemCategoryModel(string transferableGroupType, string translatedLabel, string translationKey)
        {
            TransferableGroupType = transferableGroupType;
            TranslatedLabel = translatedLabel;
            TranslationKey = translationKey;
            // The stored label is the map's entry for the key, read at construction.
            // UpdateLanguage performs the same lookup again.
            TranslatedLabel = MessagesMap.Current[TranslationKey];
        }

        public bool Equals(CustomItemCategoryModel other)
        {
            if (other == null)
            {
                return false;
            }

            // Two instances with the same group type are equal even when their labels or keys
            // differ.
            return ReferenceEquals(this, other) ? true : TransferableGroupType == other.TransferableGroupType;
        }

        public override bool Equals(object obj)
        {
            return ReferenceEquals(this, obj) || obj is CustomItemCategoryModel other && Equals(other);
        }

        public override int GetHashCode()
        {
            // The hash uses only the group type, matching Equals, so equal categories always hash
            // alike.
            return TransferableGroupType.GetHashCode() * 397;
        }

        public void UpdateLanguage()
        {
            TranslatedLabel = MessagesMap.Current[TranslationKey];
        }
    }
}
