/*
 * View-model contract for one tree node. It exposes an observable child collection, display text
 * and note, check state, material and group colors, and a texture thumbnail. It also has a
 * palette, context menu items, flags for which widgets are shown, and actions for clicks and
 * visibility.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace MilaBex.Studio.HairEditor.Tree
{
    public interface INodeViewModel
    {
        /// <summary>
        /// Observable, so bound views follow additions and removals.
        /// </summary>
        ObservableCollection<INodeViewModel> Children { get; }
        UnityEngine.Color GroupColor { get; set; }
        IEnumerable<INodeViewModel> AllNodesIncludeItself { get; }
        bool IsActiveSetByViewOnly { get; set; }
        bool IsTranslatedDisplayNoteShown { get; }
        bool IsCheckBoxShown { get; }
        bool IsTextureThumbnailShown { get; }
        bool IsMaterialColorShown { get; }
        bool IsGroupColorShown { get; }
        bool IsVisibleShown { get; }
        MilaBex.UI.ColorPaletteViewModel ColorPalette { get; }
        IEnumerable<MilaBex.Studio.ContextMenu.MenuItem> MenuItems { get; }
        void OnNodeClicked(UnityEngine.EventSystems.PointerEventData e);
        void ToggleVisibility();
        string TranslatedDisplayName { get; set; }
        string TranslatedDisplayNote { get; set; }
        bool IsChecked { get; set; }
        UnityEngine.Color MaterialColor { get; set; }
        UnityEngine.RenderTexture TextureThumbnail { get; }
    }
}
