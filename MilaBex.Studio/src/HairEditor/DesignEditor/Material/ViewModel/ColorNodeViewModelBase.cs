/*
 * Shared base for material color nodes in the tree. It pins the tree flags to constants: always
 * editable and visible, with a color swatch but no thumbnail, menu or picking. It resolves the
 * display name from a translation key, and whether a checkbox is shown is fixed at construction.
 */
using System.Collections.Generic;
using MilaBex.Studio.ContextMenu;
using MilaBex.UI;
using UColor = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel
{
    public abstract class ColorNodeViewModelBase : Tree.NodeViewModel<DesignEditor.ViewModel>
    {
        private readonly string _translationKey;

        public override bool IsEditable
        {
            get => true;
            // The setter ignores the assigned value and only raises a change, so bindings re-read
            // the constant true.
            set => OnPropertyChanged(nameof(IsEditable));
        }

        public override bool IsVisible
        {
            get => true;
            set => OnPropertyChanged(nameof(IsVisible));
        }

        public override bool IsVisibleShown => false;

        /// <summary>
        /// Looked up on every read; OnUpdateLanguage raises the change so bindings fetch the text
        /// for the new language.
        /// </summary>
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        public override bool IsTranslatedDisplayNoteShown => false;

        public override bool IsCheckBoxShown { get; }

        public override bool IsTextureThumbnailShown => false;

        public override bool IsMaterialColorShown => true;

        public override bool IsGroupColorShown => false;

        /// <summary>
        /// Returns a fresh empty array on each read, so the node has no context menu entries.
        /// </summary>
        public override IEnumerable<MenuItem> MenuItems => new MenuItem[0];

        public override bool IsPickable => false;

        public ColorPaletteViewModel ColorPalette { get; }

        public ColorNodeViewModelBase(DesignEditor.ViewModel designEditor, string translationKey, bool isCheckBoxShown, ColorPaletteViewModel colorPalette) : base(designEditor.Resources, designEditor, null, designEditor.GlobalBus.ColorPalette)
        {
            _translationKey = translationKey;
            IsCheckBoxShown = isCheckBoxShown;
            ColorPalette = colorPalette;
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }
    }
}
