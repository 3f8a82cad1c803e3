/*
 * Wraps one clothing template for the template list and holds its localized display name. The name
 * is looked up once at construction and again on each language change, through the translator's
 * key conversion. The class also carries its own static key conversion built from two regular
 * expressions.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.ClothingEditor.TemplateItem.ViewModel
{
    public sealed class TemplateItemViewModel : ViewModelBase
    {
        /// <summary>
        /// Matches every non-word character, so slashes and dots all become underscores.
        /// </summary>
        static readonly Regex s_sanitizePattern = new Regex(@"\W");
        static readonly Regex s_transferableGroupResourceNameToTranslationKeyPattern = new Regex(@"^.+/TransferableGroupType\.(\w+)\.Level\d\.\w+\.transferablegroup$");

        public readonly TransferableGroupTemplate transferableGroupTemplate;

        public string TranslatedDisplayName { get; private set; }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            var key = UICulture.Translator.TransferableGroupResourceNameToTranslationKey(transferableGroupTemplate.resourceName);
            TranslatedDisplayName = MessagesMap.Current[key];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public TemplateItemViewModel(BindableResources resources, TransferableGroupTemplate transferableGroupTemplate) : base(resources)
        {
            this.transferableGroupTemplate = transferableGroupTemplate;
            var key = UICulture.Translator.TransferableGroupResourceNameToTranslationKey(transferableGroupTemplate.resourceName);
            TranslatedDisplayName = MessagesMap.Current[key];
        }

        static string SanitizeResourceName(string resourceName)
        {
            return s_sanitizePattern.Replace(resourceName, "_");
        }

        /// <summary>
        /// Builds a key from the first dotted word after TransferableGroupType plus the whole
        /// sanitized name, and throws when the name doesn't fit the pattern; Level takes a single
        /// digit. Because \w excludes dots,
        /// x/TransferableGroupType.N00.Level1.Tops.transferablegroup captures N00. That input gives
        /// the key
        /// Model.N00.TransferableGroup.x_TransferableGroupType_N00_Level1_Tops_transferablegroup.
        /// </summary>
        public static string TransferableGroupResourceNameToTranslationKey(string resourceName)
        {
            var match = s_transferableGroupResourceNameToTranslationKeyPattern.Match(resourceName);
            if (!match.Success)
            {
                throw new InvalidOperationException($"ResourceName match failed: {resourceName}, {s_transferableGroupResourceNameToTranslationKeyPattern}");
            }

            var category = match.Groups[1].Value;

            return $"Model.{category}.TransferableGroup.{SanitizeResourceName(resourceName)}";
        }
    }
}
