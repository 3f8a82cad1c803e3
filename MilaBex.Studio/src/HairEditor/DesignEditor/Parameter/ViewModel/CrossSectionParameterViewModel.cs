/*
 * Presents a cross-section enum choice as a selectable list. A fixed table of six display items is
 * handed to EnumParameterViewModel, which reads and writes the value through the caller's getter
 * and setter delegates.
 */
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class CrossSectionParameterViewModel : EnumParameterViewModel<CrossSection>
    {
        /// <summary>
        /// This concrete item type adds nothing of its own; it exists so the table can be built,
        /// because ItemBase is abstract.
        /// </summary>
        public sealed class Item : ItemBase
        {
            public Item(string translationKey, CrossSection value) : base(translationKey, value)
            {
            }
        }

        #region Static Const Fields

        /// <summary>
        /// The array is static, so every instance shares the same item objects and their display
        /// names. Array order sets the positions used by Index; for example, Flat is at position 3.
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

        public CrossSectionParameterViewModel(
            BindableResources resources,
            string translationKey,
            System.Func<bool> validator,
            System.Func<CrossSection> getter,
            System.Action<CrossSection> setter) : base(resources, translationKey, validator, getter, setter, s_items)
        {
        }

        #endregion
    }
}
