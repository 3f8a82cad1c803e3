/*
 * Hosts a list of node groups and a context menu that opens at a screen point. A caller passes
 * menu items to OpenContextMenu, which turns each item into a translated row, stores the rows and
 * shows the menu through a popup layer. That popup provider comes from the binding context's
 * resources. Picking a row runs its action and then closes the menu, and so does a click outside,
 * which the popup layer reports. Both paths pop that layer again. Listeners of OnOpenContextMenu
 * get the screen position only after the menu has been made visible.
 */
using System;
using System.Collections.Generic;
using Mux;
using UnityEngine;
using Xamarin.Forms;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using MilaBex.UI.View;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class LayerGroupsTransform : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        public static readonly BindableProperty GroupsProperty = BindableProperty.Create(
            propertyName: "Groups",
            returnType: typeof(IReadOnlyCollection<INodeViewModel>),
            declaringType: typeof(LayerGroupsTransform),
            defaultBindingMode: BindingMode.OneWay
        );

        public IReadOnlyCollection<INodeViewModel> Groups
        {
            get { return (IReadOnlyCollection<INodeViewModel>)GetValue(GroupsProperty); }
            set { SetValue(GroupsProperty, value); }
        }

        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            propertyName: "FixedDirection",
            returnType: typeof(IContextMenuOpenable.OpenDirection),
            declaringType: typeof(GroupTransform),
            defaultValue: IContextMenuOpenable.OpenDirection.Down,
            defaultBindingMode: BindingMode.OneWay
        );

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get { return (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty); }
            set { SetValue(FixedDirectionProperty, value); }
        }

        /// <summary>
        /// Two-way, so the active node chosen in this control is written back to the bound source
        /// as well as read from it.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(
            propertyName: "ActiveValue",
            returnType: typeof(INodeViewModel),
            declaringType: typeof(GroupTransform),
            defaultBindingMode: BindingMode.TwoWay
        );

        public INodeViewModel ActiveValue
        {
            get { return (INodeViewModel)GetValue(ActiveValueProperty); }
            set { SetValue(ActiveValueProperty, value); }
        }

        /// <summary>
        /// Taken from the binding context's resources. It is null while the context is not a
        /// ViewModelBase, and then OpenContextMenu returns without showing anything.
        /// </summary>
        IPopupProvider _popupProvider;

        /// <summary>
        /// Rows for the next open, replaced as a whole by each call that passes menu items. It
        /// starts empty, so OpenContextMenu(screenPosition) alone does nothing until items have
        /// been given once.
        /// </summary>
        List<ContextMenuItemDataObject> _contextMenuItemDataObjects = new List<ContextMenuItemDataObject>();

        public LayerGroupsTransform()
        {
            // Created here because the property has no setter, and it must exist before any
            // listener can be added to it.
            OnOpenContextMenu = new ContextMenuOpenEvent();

            InitializeComponent();
        }

        public ContextMenuOpenEvent OnOpenContextMenu { get; }
        public event UnityEngine.Events.UnityAction<Vector2> OnOpenContextMenuEvent
        {
            add
            {
                // Send runs the change on the main thread and waits for it, so the listener is
                // registered by the time add returns.
                Forms.mainThread.Send(_ => { OnOpenContextMenu.AddListener(value); }, null);
            }
            remove
            {
                Forms.mainThread.Send(_ => { OnOpenContextMenu.RemoveListener(value); }, null);
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Re-read on every context change, so the menu always uses the popup provider of the
            // current view model.
            if (BindingContext is ViewModelBase viewModel)
            {
                _popupProvider = viewModel.Resources.Popup;
            }
            else
            {
                _popupProvider = null;
            }
        }

        public void OpenContextMenu(Vector2 screenPosition, IEnumerable<MilaBex.Studio.ContextMenu.MenuItem> menuItems)
        {
            var itemsSource = new List<ContextMenuItemDataObject>();
            foreach (var menuItem in menuItems)
            {
                // Each menu item becomes one row: its text is looked up by translation key, no
                // shortcut is shown, disabled items are not interactable and careful items are
                // shown in red.
                var item = new ContextMenuItemDataObject()
                {
                    Text = MessagesMap.Current[menuItem.translationKey],
                    ShortcutText = "",
                    Interactable = menuItem.isEnabled,
                    IsRed = menuItem.isCareful,
                    OnClick = () =>
                    {
                        // An exception from the action is logged rather than rethrown, so the menu
                        // still closes after a failing action.
                        try
                        {
                            menuItem.action();
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }

                        OnClickContextMenuOutside();
                    }
                };
                itemsSource.Add(item);
            }

            // Stored even when the open below returns early, so these rows are the ones shown by
            // the next successful open.
            _contextMenuItemDataObjects = itemsSource;
            OpenContextMenu(screenPosition);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            // A second open is ignored while the menu is visible, so each open pushes at most one
            // popup layer.
            if (_contextMenuTransform == null || _contextMenuTransform.IsVisible)
            {
                return;
            }

            if (_popupProvider == null)
            {
                return;
            }

            if (_contextMenuItemDataObjects.Count == 0)
            {
                return;
            }

            _contextMenuTransform.IsVisible = true;
            _contextMenuTransform.ItemsSource = _contextMenuItemDataObjects;
            // PushLayer registers the outside-click callback and returns the sorting order the
            // menu uses. The PopLayer in CloseContextMenu undoes this push.
            _contextMenuTransform.SortingOrder = _popupProvider.PushLayer(OnClickContextMenuOutside);

            OnOpenContextMenu?.Invoke(screenPosition);
        }

        void OnClickContextMenuOutside()
        {
            CloseContextMenu();
        }

        void CloseContextMenu()
        {
            // Pops the layer pushed on open. This runs after a row click and after an outside
            // click alike.
            _popupProvider?.PopLayer();
            if (_contextMenuTransform != null)
            {
                _contextMenuTransform.IsVisible = false;
            }
        }
    }
}
