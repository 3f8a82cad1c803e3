/*
 * Displays one raster layer row in a texture editor, bound to a RasterLayerViewModel through its
 * BindingContext. When the context is set, the row registers itself as the model's view and picks
 * its text colour by checking whether that model is the active layer. A right-click rebuilds the
 * context menu from the model's menu items, clamps the pointer position and opens the menu on a
 * newly pushed popup layer. Choosing an item or clicking outside pops that layer and hides the
 * menu. Alpha-lock, visibility and rename requests are passed on to the model or to the name
 * label.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI;
using MilaBex.UI.View;
using MilaBex.Studio.TextureEditor.Layer.ViewModel;
using MilaBex.Studio.TextureEditor.Layer;
using UnityEngine.EventSystems;
using Color = UnityEngine.Color;
using Picker = MilaBex.UI.View.Picker;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    public sealed partial class TextureEditorTextureLayer : TranslatableRectTransform, IContextMenuOpenable, RasterLayerViewModel.IView
    {
        /// <summary>
        /// A change of ActiveValue re-runs UpdateTextColor, so this row re-checks its selection
        /// state whenever another layer becomes active.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create("ActiveValue", typeof(RasterLayerViewModel), typeof(TextureEditorTextureLayer), null, BindingMode.OneWay, null, OnActiveValuePropertyuChanged);
        /// <summary>
        /// Defaults to RIGHT and is two-way, so the bound source can also receive changes made
        /// here.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create("FixedDirection", typeof(IContextMenuOpenable.OpenDirection), typeof(TextureEditorTextureLayer), IContextMenuOpenable.OpenDirection.RIGHT, BindingMode.TwoWay, null, null);
        /// <summary>
        /// Must be set before a menu opens, since OpenContextMenu and CloseContextMenu call it
        /// without a null check.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create("Popup", typeof(IPopupProvider), typeof(TextureEditorTextureLayer), null, BindingMode.OneWay, null, null);
        public static readonly BindableProperty InternalTextColorProperty = BindableProperty.Create("InternalTextColor", typeof(Color), typeof(TextureEditorTextureLayer), Color.black, BindingMode.OneWay, null, null);
        public static readonly BindableProperty InternalIsSelectedProperty = BindableProperty.Create("InternalIsSelected", typeof(bool), typeof(TextureEditorTextureLayer), false, BindingMode.OneWay, null, null);


        public RasterLayerViewModel ActiveValue {
            get {
                return (RasterLayerViewModel)base.GetValue(TextureEditorTextureLayer.ActiveValueProperty);
            }
            set {
                base.SetValue(TextureEditorTextureLayer.ActiveValueProperty, value);
            }
        }

        public IContextMenuOpenable.OpenDirection FixedDirection {
            get {
                return (IContextMenuOpenable.OpenDirection)base.GetValue(TextureEditorTextureLayer.FixedDirectionProperty);
            }
            set {
                base.SetValue(TextureEditorTextureLayer.FixedDirectionProperty, value);
            }
        }

        public IPopupProvider Popup {
            get {
                return (IPopupProvider)base.GetValue(TextureEditorTextureLayer.PopupProperty);
            }
            set {
                base.SetValue(TextureEditorTextureLayer.PopupProperty, value);
            }
        }

        public Color InternalTextColor {
            get {
                return (Color)base.GetValue(TextureEditorTextureLayer.InternalTextColorProperty);
            }
            set {
                base.SetValue(TextureEditorTextureLayer.InternalTextColorProperty, value);
            }
        }

        public bool InternalIsSelected {
            get {
                return (bool)base.GetValue(TextureEditorTextureLayer.InternalIsSelectedProperty);
            }
            set {
                base.SetValue(TextureEditorTextureLayer.InternalIsSelectedProperty, value);
            }
        }

        /// <summary>
        /// Rebuilt from the model on each right-click and whenever the text property changes.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; set; } = new System.Collections.ObjectModel.ObservableCollection<ContextMenuItemDataObject>();
        public ContextMenuOpenEvent OnOpenContextMenu {get;} = new ContextMenuOpenEvent();

        public TextureEditorTextureLayer()
        {
            InitializeComponent();
            // UpdateTextColor returns early when no BindingContext is set, so the colour is really
            // applied once OnBindingContextChanged runs.
            UpdateTextColor();
        }

        protected override void TextPropertyChange()
        {
            SetupContextMenuItemDataSources();
        }

        private void SetupContextMenuItemDataSources()
        {
            // Clearing first keeps repeated openings from piling up duplicate entries.
            ContextMenuItemDataSources.Clear();
            foreach(var menuItem in ((RasterLayerViewModel)BindingContext).MenuItems)
            {
                // Entries whose translation key ends with "RemoveLayer" are flagged red.
                var item = new ContextMenuItemDataObject()
                {
                    Text = MessagesMap.Current[menuItem.translationKey],
                    ShortcutText = "",
                    IsRed = menuItem.translationKey.EndsWith("RemoveLayer")
                };
                // The model's action is subscribed before the close handler, so the chosen action
                // runs first and the menu then closes.
                item.OnClick += menuItem.action;
                item.OnClick += OnClickContextMenuOutside;
                ContextMenuItemDataSources.Add(item);
            }
            // The collection instance itself does not change, so a change for the property is
            // raised explicitly to refresh bindings.
            OnPropertyChanged(nameof(ContextMenuItemDataSources));
        }

        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Listeners are added and removed on the main thread through a synchronous Send.
            add =>  Mux.Forms.mainThread.Send(s => OnOpenContextMenu.AddListener(value), null);
            remove =>  Mux.Forms.mainThread.Send(s =>  OnOpenContextMenu.RemoveListener(value), null);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            // Without this guard a second popup layer would be pushed, and a single close would
            // leave one layer behind.
            if(_contextMenuTransform.IsVisible)
            {
                return;
            }

            _contextMenuTransform.IsVisible = true;
            // PushLayer returns the sorting order for the menu and registers the callback that
            // closes it when the user clicks outside.
            _contextMenuTransform.SortingOrder = Popup.PushLayer(OnClickContextMenuOutside);
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        public void CloseContextMenu()
        {
            // Pops the layer pushed in OpenContextMenu; each open is matched by exactly one close.
            Popup.PopLayer();
            _contextMenuTransform.IsVisible = false;
        }

        private void OnClickContextMenuOutside()
        {
            CloseContextMenu();
        }

        private void OnDeselect(BaseEventData data)
        {
            ((RasterLayerViewModel)BindingContext).ContextMenuProvider.HideContextMenuByOwner(this);
        }

        private void OnClickContextMenuOpen(BaseEventData data)
        {
            // Only the right mouse button opens the menu; other buttons are ignored.
            if(((PointerEventData)data).button != PointerEventData.InputButton.Right)
            {
                return;
            }

            SetupContextMenuItemDataSources();

            _picker.Body.Select(); 

            var mousePosition = Input.mousePosition;
            // Unity screen y starts at the bottom, so this keeps the menu at least 70 pixels below
            // the top edge; with a 1080-pixel screen and the pointer at y 1050, y becomes 1010.
            var y = Mathf.Min(mousePosition.y, Screen.height - 70f);
            mousePosition.Set(mousePosition.x, y, mousePosition.z);

            OpenContextMenu(mousePosition);
        }

        private static void OnActiveValuePropertyuChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((TextureEditorTextureLayer)bindable).UpdateTextColor();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Throws if the context is null or is not a RasterLayerViewModel, so the casts
            // elsewhere assume this type.
            var viewModel = BindingContext as RasterLayerViewModel ?? throw new NullReferenceException("RasterLayerViewModel is null");
            viewModel.View = this;
            UpdateTextColor();
        }

        private void UpdateTextColor()
        {
            if(BindingContext == null)
            {
                return;
            }

            // Compares by reference; a null ActiveValue always leaves the row unselected.
            InternalIsSelected = null!=ActiveValue && ActiveValue == BindingContext;

            if(InternalIsSelected)
            {
                // Binds to a named colour-set entry instead of setting a fixed colour, so the text
                // follows that entry's value.
                SetBinding(InternalTextColorProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.SelectionForeground)));
            }
            else
            {
                SetBinding(InternalTextColorProperty, ViewModelBase.CreateColorBinding(nameof(ColorSet.TextMediumEmphasis)));
            }
        }

        public Task<string> EditName()
        {
            // The returned task completes with the text from the name label's edit.
            return _nameEditableLabelTransform.EditContent();
        }

        /// <summary>
        /// Casts BindingContext directly, so this relies on the type check made in
        /// OnBindingContextChanged.
        /// </summary>
        public void OnAlphaLockedClick()
        {
            ((RasterLayerViewModel)BindingContext).ToggleLayerAlphaLock();
        }

        public void OnVisibilityClick()
        {
            ((RasterLayerViewModel)BindingContext).ToggleLayerVisibility();
        }
    }
}
