/*
 * A cross-section choice whose getter and setter use a nullable value, alongside a separate parent
 * getter. It passes these, together with a six-item table, to OverridingEnumParameterViewModel.
 */
using System;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class OverridingCrossSectionParameterViewModel : OverridingEnumParameterViewModel<CrossSection>
    {
        /// <summary>
        /// This type wraps ItemBase's constructor so this class can build its own table.
        /// </summary>
        public sealed class Item : ItemBase
        {
            public Item(string translationKey, CrossSection value) : base(translationKey, value)
            {
            }
        }

        #region Static Const Fields

        /// <summary>
        /// The table uses the same keys and order as the one in CrossSectionParameterViewModel but
        /// holds separate item objects. Positions follow this order, so Diamond is first and
        /// UnfilledTriangle sixth.
        /// </summary>
        private static readonly Item[] s_items = new[]
        {
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Diamond", CrossSection.Diamond),
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle2", CrossSection.Triangle2),
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle2", CrossSection.UnfilledTriangle2),
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Flat", CrossSection.Flat),
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.Triangle", CrossSection.Triangle),
            new Item("GUI.AvatarEditor.HairEditor.HairEditorViewModel.UnfilledTriangle", CrossSection.UnfilledTriangle),
        };

        #endregion

        #region Constructors

        /// <summary>
        /// The getter returns CrossSection? while parentGetter returns a plain CrossSection; both
        /// are passed to the base unchanged.
        /// </summary>
        public OverridingCrossSectionParameterViewModel(
            BindableResources resources,
            string translationKey,
            System.Func<bool> validator,
            Func<CrossSection?> getter,
            Func<CrossSection> parentGetter,
            Action<CrossSection?> setter) : base(resources, translationKey, validator, getter, parentGetter, setter, s_items)
        {
        }

        #endregion
    }
}
