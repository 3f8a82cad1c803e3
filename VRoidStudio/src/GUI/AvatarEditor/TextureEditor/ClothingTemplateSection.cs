/*
 * Displays a clothing template entry and acts as the view for its ClothingTemplateViewModel. It
 * offers a Rename, Duplicate and Remove menu in two ways. OnClickEllipsis hands menu items to a
 * shared context menu provider. OnClickContextMenuOpen pushes a popup layer, fills
 * ContextMenuItemDataSources and raises OnOpenContextMenu at the mouse position. Choosing an item
 * or clicking outside pops the layer, empties the list and hides the menu. The view model also
 * calls back into StartEditName.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mux.Markup;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.TextureEditor.ClothingTemplate.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UnityEngine;
using UnityEngine.Events;
using MenuItem = MilaBex.Studio.ContextMenu.MenuItem;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class ClothingTemplateSection : TranslatableRectTransform, ClothingTemplateViewModel.IView, IContextMenuOpenable
    {
        /// <summary>
        /// Two-way bindable property; it defaults to the enum's zero value.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            "FixedDirection",
            typeof(IContextMenuOpenable.OpenDirection),
            typeof(ClothingTemplateSection),
            default(IContextMenuOpenable.OpenDirection),
            BindingMode.TwoWay);

        /// <summary>
        /// Rebuilds the menu items when the text changes, so their labels follow the current
        /// message table. BindingContext must already be a ClothingTemplateViewModel when this
        /// runs.
        /// </summary>
        protected override void TextPropertyChange() => InitContextMenuItemDataSources();

        /// <summary>
        /// One-way bindable property for the popup layer stack; it must be set before the menu
        /// opens or closes, since Setup and Cleanup call it directly.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            "Popup",
            typeof(IPopupProvider),
            typeof(ClothingTemplateSection),
            default(IPopupProvider),
            BindingMode.OneWay);

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }

        public IPopupProvider Popup
        {
            get => (IPopupProvider)GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        /// <summary>
        /// Its IsVisible flag also records whether a popup layer is currently pushed by this
        /// section.
        /// </summary>
        private ContextMenuTransform _contextMenuTransform = new ContextMenuTransform();

        public ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; set; } = new ObservableCollection<ContextMenuItemDataObject>();

        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

        public ClothingTemplateSection()
        {
            InitializeComponent();
        }

        private void SetupContextMenuItemDataSources()
        {
            // Returning early on a second open keeps exactly one PushLayer for each PopLayer done
            // in cleanup.
            if (_contextMenuTransform.IsVisible)
            {
                return;
            }

            _contextMenuTransform.IsVisible = true;
            // The layer's sorting order places the menu, and the outside-click callback closes it
            // again.
            _contextMenuTransform.SortingOrder = Popup.PushLayer(OnClickContextMenuOutside);
            InitContextMenuItemDataSources();
        }

        private void CleanupContextMenuItemDataSources()
        {
            // Pops the layer and empties the bound list, then announces the change so the menu
            // view drops its rows.
            Popup.PopLayer();
            ContextMenuItemDataSources.Clear();
            _contextMenuTransform.IsVisible = false;
            OnPropertyChanged("ContextMenuItemDataSources");
        }

        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Adding and removing listeners is routed through the main thread dispatcher with
            // Send.
            add => Mux.Forms.mainThread.Send(_ => OnOpenContextMenu.AddListener(value), null);
            remove => Mux.Forms.mainThread.Send(_ => OnOpenContextMenu.RemoveListener(value), null);
        }

        /// <summary>
        /// Forwards the screen position to every listener on OnOpenContextMenu.
        /// </summary>
        public void OpenContextMenu(Vector2 screenPosition) => OnOpenContextMenu?.Invoke(screenPosition);

        public void OnClickContextMenuOpen()
        {
            _ellipsisButton.Body.Select();

            SetupContextMenuItemDataSources();

            var position = Input.mousePosition;
            // Caps y at 70 below the screen height, with Unity's y origin at the bottom. With a
            // height of 1080, y 1050 becomes 1010 and y 500 stays 500.
            var positionY = Mathf.Min(position.y, Screen.height - 70f);
            position.Set(position.x, positionY, position.z);
            OpenContextMenu(position);
        }

        private void OnClickContextMenuOutside() => CleanupContextMenuItemDataSources();

        protected override void OnBindingContextChanged()
        {
            // Registers this section as the view model's view. A BindingContext of another type
            // makes the as-cast yield null and the assignment throw.
            base.OnBindingContextChanged();
            (BindingContext as ClothingTemplateViewModel).View = this;
        }

        private void OnClickEllipsis()
        {
            var viewModel = (ClothingTemplateViewModel)BindingContext;

            var corners = new Vector3[4];
            ((UnityEngine.RectTransform)_ellipsisButton.Body.transform).GetWorldCorners(corners);
            // GetWorldCorners fills bottom-left, top-left, top-right and bottom-right, so corners
            // 0 and 2 average to the centre. For example, (0,0) and (100,40) give (50,20).
            var pos = (corners[0] + corners[2]) * 0.5f;
            _ellipsisButton.Body.Select();

            // Items carry message keys rather than translated text, and Remove is added only for
            // removable templates.
            var contextMenuItems = new List<MenuItem>
            {
                new MenuItem("GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Rename", viewModel.Rename),
                new MenuItem("GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Duplicate",
                    () => viewModel.ActionHandler.DuplicateClothingTemplate(viewModel.transferableGroupId, viewModel.transferableId))
            };
            if (viewModel.IsRemovable)
            {
                contextMenuItems.Add(new MenuItem("GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Remove",
                    () => viewModel.ActionHandler.RemoveClothingTemplate(viewModel.transferableGroupId, viewModel.transferableId)));
            }
            viewModel.GlobalBus.ContextMenuProvider.ShowContextMenu(contextMenuItems, pos, this);
        }

        private void InitContextMenuItemDataSources()
        {
            // Clearing first stops repeated rebuilds, such as on text changes, from stacking
            // duplicate rows.
            ContextMenuItemDataSources.Clear();
            
            var clothingTemplateViewModel = ((ClothingTemplateViewModel)BindingContext);

            var rename = new ContextMenuItemDataObject
            {
                Text = Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Rename,
                ShortcutText = "",
                IsRed = false,
            };
            // Handlers run in the order added: the action first, then the menu closes.
            rename.OnClick += clothingTemplateViewModel.Rename;
            rename.OnClick += OnClickContextMenuOutside;
            ContextMenuItemDataSources.Add(rename);

            // Duplicate stays listed, but it is clickable only when the view model allows
            // duplication.
            var duplicate = new ContextMenuItemDataObject
            {
                Text = Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Duplicate,
                ShortcutText = "",
                IsRed = false,
                Interactable = clothingTemplateViewModel.IsDuplicationAllowed,
            };
            duplicate.OnClick += () => clothingTemplateViewModel.ActionHandler.DuplicateClothingTemplate(clothingTemplateViewModel.transferableGroupId, clothingTemplateViewModel.transferableId);
            duplicate.OnClick += OnClickContextMenuOutside;
            ContextMenuItemDataSources.Add(duplicate);
            
            if (clothingTemplateViewModel.IsRemovable)
            {
                var remove = new ContextMenuItemDataObject
                {
                    Text = Messages.Current.GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ClothingTemplate.Remove,
                    ShortcutText = "",
                    IsRed = true
                };
                // IsRemovable is checked again at click time, because it may have changed after
                // the list was built. A warning is logged instead of removing.
                remove.OnClick += () => {
                    if (clothingTemplateViewModel.IsRemovable)
                    {
                        clothingTemplateViewModel.ActionHandler.RemoveClothingTemplate(clothingTemplateViewModel.transferableGroupId, clothingTemplateViewModel.transferableId);
                    }
                    else
                    {
                        Debug.LogWarning("clothingTemplateViewModel.IsRemovable is false");
                    }
                };
                remove.OnClick += OnClickContextMenuOutside;
                ContextMenuItemDataSources.Add(remove);
            }

            // Notifies bindings that the collection contents were rebuilt.
            OnPropertyChanged("ContextMenuItemDataSources");
        }
        
        /// <summary>
        /// Opens the help page whose URL comes from the current message table.
        /// </summary>
        private void OnClickJumpToHelp() => UnityEngine.Application.OpenURL(Messages.Current.URL.AboutSkinMask);

        public async void StartEditName()
        {
            // Waits for the inline label edit to finish, then writes the entered name to the view
            // model. Callers cannot await this async void method.
            var newName = await _nameEditableLabelTransform.EditContent();
            ((ClothingTemplateViewModel)BindingContext).TranslatedDisplayName = newName;
        }
    }


}
