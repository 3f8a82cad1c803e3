/*
 * Provides the abstract base for tree nodes in the hair editor, each holding child nodes, display
 * flags, colors and a link to its parent. Subclasses decide which parts are shown: check box,
 * note, thumbnail, material and group colors, and menu items. Setting GroupColor pushes the value
 * down to every child, ExpandToRoot walks the parent chain upward, and AllNodesIncludeItself walks
 * the children downward, so a node can reach both ends of its branch.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.Tree
{
    public abstract class NodeViewModel<T> : WidgetViewModelBase<T>, INodeViewModel where T : SubEditorViewModelBase
    {
        public ObservableCollection<INodeViewModel> Children { get; } = new ObservableCollection<INodeViewModel>();

        public virtual bool IsEditable { get; set; } = true;

        public virtual bool IsVisible { get; set; } = true;

        public virtual bool IsVisibleShown { get; } = true;

        public abstract bool IsTranslatedDisplayNoteShown { get; }

        public virtual string TranslatedDisplayName { get; set; } = "";

        public virtual string TranslatedDisplayNote { get; set; } = "FIXME!";

        public abstract bool IsCheckBoxShown { get; }

        public ColorPaletteViewModel ColorPalette { get; }
        

        public virtual string TextureThumbnailPath { get; set; } = "Flora/Textures/F00_000_Face_00";

        /// <summary>
        /// No thumbnail texture is produced at this level: the getter returns null whatever
        /// TextureThumbnailPath holds.
        /// </summary>
        public RenderTexture TextureThumbnail => null;

        public abstract bool IsTextureThumbnailShown { get; }

        public virtual Color MaterialColor { get; set; } = new Color(255, 0, 0);

        public abstract bool IsMaterialColorShown { get; }

        Color _groupColor = new Color(255, 0, 0);

        public virtual Color GroupColor
        {
            get => _groupColor;
            set
            {
                // Children are assigned before the equality check, so setting the node's current
                // color still re-pushes that color to every child.
                foreach (var child in Children)
                {
                    child.GroupColor = value;
                }

                if (_groupColor == value)
                {
                    return;
                }

                _groupColor = value;
                OnPropertyChanged(nameof(GroupColor));
            }
        }

        public abstract bool IsGroupColorShown { get; }

        public abstract IEnumerable<MenuItem> MenuItems { get; }

        public virtual bool IsPickable { get; set; } = true;

        public virtual bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // Unlike IsChecked, this setter raises the notification even when the value is
                // unchanged.
                _isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        private bool _isExpanded = false;

        public virtual bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                {
                    return;
                }

                _isChecked = value;
                OnPropertyChanged(nameof(IsChecked));
            }
        }
        private bool _isChecked = false;

        public virtual bool IsActiveSetByViewOnly
        {
            // The property name and its backing field name differ but refer to the same flag; a
            // notification is raised only when the value actually changes.
            get => _isActiveSetByBindingOnly;
            set
            {
                if (_isActiveSetByBindingOnly == value)
                {
                    return;
                }

                _isActiveSetByBindingOnly = value;
                OnPropertyChanged();
            }
        }

        private bool _isActiveSetByBindingOnly = false;

        /// <summary>
        /// Null for a root node, which is where ExpandToRoot stops.
        /// </summary>
        private NodeViewModel<T> _parent;

        protected NodeViewModel(BindableResources resources, T featureViewModel, NodeViewModel<T> parent, ColorPaletteViewModel colorPalette) : base(resources, featureViewModel)
        {
            _parent = parent;
            ColorPalette = colorPalette;
        }

        public void ToggleEditability()
        {
            IsEditable = !IsEditable;
        }

        public void ToggleVisibility()
        {
            IsVisible = !IsVisible;
        }

        /// <summary>
        /// Sets IsExpanded on this node and then on each ancestor in turn, so a node three levels
        /// deep makes three assignments, ending at the root.
        /// </summary>
        public void ExpandToRoot()
        {
            IsExpanded = true;
            _parent?.ExpandToRoot();
        }

        public virtual void OnNodeClicked(PointerEventData e) { }

        public IEnumerable<INodeViewModel> AllNodesIncludeItself
        {
            get
            {
                // Yields in pre-order: this node first, then each child's own sequence in Children
                // order, recursively. A root with children A (which has child A1) and B yields
                // root, A, A1, B.
                yield return this;

                foreach (var child in Children.SelectMany(child => child.AllNodesIncludeItself))
                {
                    yield return child;
                }
            }
        }
    }
}
