/*
 * Code-behind for the start screen view. Its button and link handlers pass work to the bound
 * ViewModel, and it also runs a context menu for the selected item. When the ViewModel raises
 * OnClickContextMenu, the handler subscribed in OnBindingContextChanged clamps the mouse position
 * vertically and calls OpenContextMenu. OpenContextMenu rebuilds the menu items, shows the menu,
 * pushes a popup layer and raises OnOpenContextMenu. Each menu item's action calls the ViewModel
 * and then CloseContextMenu, which pops that layer and hides the menu; CloseContextMenu is also
 * the callback handed to PushLayer.
 */
using UnityEngine;
using MilaBex.Studio.UICulture;
using Xamarin.Forms;
using Vector2 = UnityEngine.Vector2;

namespace MilaBex.Studio.StartScreen.View
{
    using IContextMenuOpenable = MilaBex.UI.View.IContextMenuOpenable;

    public sealed partial class StartScreenTransform : MilaBex.UI.TranslatableRectTransform
                                               , IContextMenuOpenable
    {
        /// <summary>
        /// Runs when the bound ViewModel raises OnClickContextMenu, and keeps the menu's anchor at
        /// least marginY pixels from the top and bottom edges of the screen.
        /// </summary>
        private void OnClickContextMenuOpen()
        {
            var mousePosition = Input.mousePosition;
            var referenceY = mousePosition.y;
            const float marginY = 70f; // Menu height + margin

            // Overflow prevention
            if (mousePosition.y > Screen.height - marginY)
            {
                // Example: with Screen.height 1080 and a mouse y of 1050, 1050 > 1010, so the
                // anchor y becomes 1010. A y of 30 becomes 70, and any y from 70 to 1010 is kept.
                referenceY = Screen.height - marginY;
            }
            else if (mousePosition.y < marginY)
            {
                referenceY = marginY;
            }
            // Vector3 is a struct, so Set changes only this local copy, and x and z stay as they
            // were.
            mousePosition.Set(mousePosition.x, referenceY, mousePosition.z);

            // The Vector3 converts implicitly to the Vector2 parameter here, which drops z.
            OpenContextMenu(mousePosition);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            // Items are rebuilt on every open so the Remove entry matches the item selected now.
            InitContextMenuItems();
            _contextMenuTransform.IsVisible = true;

            // PushLayer gets CloseContextMenu as its callback and returns the sorting order that
            // the menu is drawn with. Popup must be non-null at this point.
            var sortingOrder = Popup.PushLayer(CloseContextMenu);
            _contextMenuTransform.SortingOrder = sortingOrder;

            OnOpenContextMenu?.Invoke(screenPosition);
        }

        private void CloseContextMenu()
        {
            // Removes the layer pushed in OpenContextMenu before the menu is hidden.
            Popup.PopLayer();
            _contextMenuTransform.IsVisible = false;
        }

        /// <summary>
        /// XamlとRenderer向け
        /// </summary>
        public event UnityEngine.Events.UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Adding and removing listeners goes through Mux.Forms.mainThread.Send, and the
            // listeners are held by the OnOpenContextMenu object.
            add => Mux.Forms.mainThread.Send(state => OnOpenContextMenu.AddListener(value), null);
            remove => Mux.Forms.mainThread.Send(state => OnOpenContextMenu.RemoveListener(value), null);
        }

        // IContextMenuOpenable
        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            nameof(Popup),
            typeof(MilaBex.UI.IPopupProvider),
            typeof(ModelSelectItemTransform),
            default(MilaBex.UI.IPopupProvider),
            BindingMode.OneWay);
        /// <summary>
        /// Bound one-way through PopupProperty; OpenContextMenu and CloseContextMenu both depend on
        /// it.
        /// </summary>
        public MilaBex.UI.IPopupProvider Popup
        {
            get => (MilaBex.UI.IPopupProvider)GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        public static readonly BindableProperty FixedDirectionProperty = BindableProperty.Create(
            nameof(FixedDirection),
            typeof(IContextMenuOpenable.OpenDirection),
            typeof(ModelSelectItemTransform),
            default(IContextMenuOpenable.OpenDirection),
            BindingMode.TwoWay);

        /// <summary>
        /// XamlとRenderer向け
        /// </summary>
        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            // The two-way binding lets a value set here flow back to the bound source.
            get => (IContextMenuOpenable.OpenDirection)GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }

        /// <summary>
        /// Languageによる変更を発火させるために使用.
        /// </summary>
        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.StartScreen");

        /// <summary>
        /// Get-only and created once, so listeners added through OnOpenContextMenuEvent stay on
        /// this one instance.
        /// </summary>
        public MilaBex.UI.View.ContextMenuOpenEvent OnOpenContextMenu { get; } = new MilaBex.UI.View.ContextMenuOpenEvent();

        /// <summary>
        /// InitContextMenuItems clears and refills this collection in place each time the menu
        /// opens.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MilaBex.UI.View.ContextMenuItemDataObject>
                ContextMenuItemDataSources { get; set; }
                    = new System.Collections.ObjectModel.ObservableCollection<MilaBex.UI.View.ContextMenuItemDataObject>();

        public StartScreenTransform()
        {
            #pragma warning disable 8612
            InitializeComponent();
            #pragma warning restore 8612
        }

        /// <summary>
        /// These handlers cast BindingContext to ViewModel. A null context throws
        /// NullReferenceException, and a context of another type throws InvalidCastException.
        /// </summary>
        private void OnClickAnnouncementButton()
        {
            ((ViewModel)BindingContext).OpenAnnouncement();
        }

        private void OnClickImportButton()
        {
            ((ViewModel)BindingContext).Open();
        }

        private void CheckSettingDialog()
        {
            ((ViewModel)BindingContext).ShowSettingDialog();
        }

        private void OnClickRename()
        {
            ((ViewModel)BindingContext).OnClickRename();
            // Menu actions close the menu after the ViewModel call, which pops the popup layer.
            // The non-menu handlers, such as OnClickNew, do not close it.
            CloseContextMenu();
        }

        private void OnClickDuplicate()
        {
            ((ViewModel)BindingContext).OnClickDuplicate();
            CloseContextMenu();
        }

        private void OnClickOpenModelFolder()
        {
            ((ViewModel)BindingContext).OnClickOpenModelFolder();
            CloseContextMenu();
        }

        private void OnClickNew()
        {
            ((ViewModel)BindingContext).InitializeCurrentFileAndMoveToEditRoot();
        }

        private void OnClickRemove()
        {
            ((ViewModel)BindingContext).OnClickRemove();
            CloseContextMenu();
        }

        private ViewModel _subscribedViewModel;

        protected override void OnBindingContextChanged()
        {
            // Unsubscribes from the previous ViewModel before subscribing to the current one, so
            // only one handler is attached at a time.
            base.OnBindingContextChanged();
            if (_subscribedViewModel != null)
            {
                _subscribedViewModel.OnClickContextMenu -= OnClickContextMenuOpen;
            }
            // A context that is not a ViewModel makes this cast throw, and a null context leaves
            // nothing subscribed.
            _subscribedViewModel = (ViewModel)BindingContext;
            if (_subscribedViewModel != null)
            {
                _subscribedViewModel.OnClickContextMenu += OnClickContextMenuOpen;
            }
        }

        /// <summary>
        /// コンテキストメニューの項目を初期化する.
        /// </summary>
        private void InitContextMenuItems()
        {
            // Clearing first keeps repeated opens from stacking duplicate entries.
            ContextMenuItemDataSources.Clear();

            // Remove is offered only when IsBetaCurrentSelectItem is false, giving the order
            // Remove, Rename, Duplicate, OpenModelFolder. Otherwise only the last three appear.
            if (((ViewModel)BindingContext).IsBetaCurrentSelectItem == false)
            {
                // Labels are read from Dictionary when the menu opens, so they follow the language
                // in effect at that moment.
                var removeItem = new MilaBex.UI.View.ContextMenuItemDataObject
                {
                    Text = Dictionary["Remove"],
                    ShortcutText = "",
                    IsRed = false
                };
                removeItem.OnClick += OnClickRemove;
                ContextMenuItemDataSources.Add(removeItem);
            }

            var renameItem = new MilaBex.UI.View.ContextMenuItemDataObject
            {
                Text = Dictionary["Rename"],
                ShortcutText = "",
                IsRed = false
            };
            renameItem.OnClick += OnClickRename;
            ContextMenuItemDataSources.Add(renameItem);

            var duplicateItem = new MilaBex.UI.View.ContextMenuItemDataObject
            {
                Text = Dictionary["Duplicate"],
                ShortcutText = "",
                IsRed = false
            };
            duplicateItem.OnClick += OnClickDuplicate;
            ContextMenuItemDataSources.Add(duplicateItem);

            var openModelFolderItem = new MilaBex.UI.View.ContextMenuItemDataObject
            {
                Text = Dictionary["OpenModelFolder"],
                ShortcutText = "",
                IsRed = false
            };
            openModelFolderItem.OnClick += OnClickOpenModelFolder;
            ContextMenuItemDataSources.Add(openModelFolderItem);

            // Raised by hand because the property still refers to the same collection object.
            OnPropertyChanged(nameof(ContextMenuItemDataSources));
        }

        protected override void TextPropertyChange()
        {
            // Dictionary stays the same instance, so bindings read its strings again only because
            // of this notification.
            OnPropertyChanged(nameof(Dictionary)); // SuffixDictionaryの更新
        }

        private void OnLinkTermsOfUse()
        {
            // Opens the terms-of-use address from the current Messages set with Unity's URL
            // handler.
            UnityEngine.Application.OpenURL(MilaBex.UI.Messages.Messages.Current.URL.StudioTermsOfUse);
        }
    }
}
