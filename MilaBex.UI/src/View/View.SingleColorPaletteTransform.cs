/*
 * Shows one color in a palette and can open a context menu whose only item removes that color. A
 * caller sets the color well to act on with SetRemoveTarget, then calls OpenContextMenu with a
 * screen position. That call rebuilds the menu item, marks the menu visible, pushes a popup layer
 * and raises OnOpenContextMenu. Clicking outside closes the menu by popping that layer. Choosing
 * remove closes it too, then tells the target to drop its color.
 */
using System.Collections.ObjectModel;
using UnityEngine;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View
{
    public sealed partial class SingleColorPaletteTransform : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        /// <summary>
        /// Color defaults to magenta and binds two-way, so edits made through this view flow back
        /// to the bound source.
        /// </summary>
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(
                nameof(Color),
                typeof(Color),
                typeof(SingleColorPaletteTransform),
                Color.magenta,
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanging: null
            );

        /// <summary>
        /// Backs IsGridEnable, which starts false and is switched on once the view is added to a
        /// parent.
        /// </summary>
        public static readonly BindableProperty IsEnableProperty = BindableProperty.Create(
            nameof(IsGridEnable),
            typeof(bool),
            typeof(SingleColorPaletteTransform),
            false,
            BindingMode.TwoWay
        );

        /// <summary>
        /// Popup supplies the layer stack that shows and dismisses the menu, and it must be set
        /// before OpenContextMenu runs because that method calls PushLayer on it.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            nameof(Popup),
            typeof(IPopupProvider),
            typeof(SelectColorWellTransform),
            null,
            BindingMode.OneWay
        );

        public static readonly BindableProperty FixedDirectionProperty =
            BindableProperty.Create(
                nameof(FixedDirection),
                typeof(IContextMenuOpenable.OpenDirection),
                typeof(SelectColorWellTransform),
                IContextMenuOpenable.OpenDirection.Top
            );

        /// <summary>
        /// Its IsVisible flag stops the menu from opening twice and decides whether remove must
        /// close the menu first.
        /// </summary>
        private ContextMenuTransform _contextMenuTransform = new ContextMenuTransform();
        /// <summary>
        /// Stays null until SetRemoveTarget is called, and while it is null, remove only closes the
        /// menu.
        /// </summary>
        private SelectColorWellViewModel _removeTarget;

        public SingleColorPaletteTransform() => InitializeComponent();

        public Color Color
        {
            get => (Color)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public bool IsGridEnable
        {
            get => (bool)GetValue(IsEnableProperty);
            set => SetValue(IsEnableProperty, value);
        }

        public ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; set; } =
            new ObservableCollection<ContextMenuItemDataObject>();

        public IPopupProvider Popup
        {
            get => (IPopupProvider)GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }

        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

        public event UnityEngine.Events.UnityAction<Vector2> OnOpenContextMenuEvent
        {
            add
            {
                // Listener changes go through the main-thread context, so the UnityEvent is only
                // changed from that thread.
                Mux.Forms.mainThread.Send(_ => OnOpenContextMenu.AddListener(value), null);
            }
            remove
            {
                Mux.Forms.mainThread.Send(_ => OnOpenContextMenu.RemoveListener(value), null);
            }
        }

        protected override void AddToInMainThread(GameObject parent)
        {
            base.AddToInMainThread(parent);

            IsGridEnable = true;
            // Raising the change by hand makes bindings refresh even when the value was already
            // true, because setting an equal value raises no change.
            OnPropertyChanged(nameof(IsGridEnable));
        }

        private void SetupContextMenuItemDataSources()
        {
            // Clearing first keeps the list at one item however often the menu opens, and each
            // fresh item gets its own OnClick hook.
            ContextMenuItemDataSources.Clear();
            var removeMenuItemDataSource = new ContextMenuItemDataObject
            {
                IsRed = true,
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.AccessoryEditor
                    .AccessoryEditorToolPanel.Remove,
            };
            removeMenuItemDataSource.OnClick += OnClickRemove;

            ContextMenuItemDataSources.Add(removeMenuItemDataSource);
            OnPropertyChanged(nameof(ContextMenuItemDataSources));
        }

        public void SetRemoveTarget(SelectColorWellViewModel selectColorWellViewModel)
        {
            _removeTarget = selectColorWellViewModel;
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            // An open request while the menu is visible is ignored, so each open menu pushes only
            // one popup layer.
            if (_contextMenuTransform.IsVisible)
            {
                return;
            }

            SetupContextMenuItemDataSources();
            _contextMenuTransform.IsVisible = true;
            // PushLayer registers the outside-click callback, and its return value becomes the
            // menu's sorting order.
            _contextMenuTransform.SortingOrder = Popup.PushLayer(OnClickContextMenuOutside);
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        private void CloseContextMenu()
        {
            Popup.PopLayer();
            _contextMenuTransform.IsVisible = false;
        }

        private void OnClickContextMenuOutside()
        {
            CloseContextMenu();
        }

        private void OnClickRemove()
        {
            // This check keeps the layer from being popped a second time if remove runs after the
            // menu is already closed.
            if (_contextMenuTransform.IsVisible)
            {
                CloseContextMenu();
            }

            RemoveColor();
        }

        private void RemoveColor()
        {
            _removeTarget?.RemoveColor();
        }
    }
}
