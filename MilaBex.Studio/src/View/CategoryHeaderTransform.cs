/*
 * Category header with an editable name field and a two-item context menu, Rename and show
 * license. The items are rebuilt from Messages.Current at construction and on every
 * TextPropertyChange, so their labels follow the current messages. OpenContextMenu shows
 * _contextMenuTransform and pushes a popup layer whose outside-click callback closes it, and
 * CloseContextMenu pops that layer. Rename unlocks and selects _nameInputField;
 * OnEndEditInputField locks it again and passes the entered text to OnEndEdit. Popup must be set
 * before the menu is opened.
 */
using System;
using System.Collections.ObjectModel;
using Mux;
using Mux.Markup;
using MilaBex.UI;
using MilaBex.UI.View;
using MilaBex.UI.Messages;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    public sealed partial class CategoryHeaderTransform : TranslatableRectTransform, IContextMenuOpenable
    {
        public static readonly BindableProperty IsEditableProperty = BindableProperty.Create(
            propertyName: nameof(IsEditable),
            returnType: typeof(bool),
            declaringType: typeof(CategoryHeaderTransform),
            defaultValue: false,
            defaultBindingMode: BindingMode.OneWay
        );

        public bool IsEditable
        {
            get => (bool) GetValue(IsEditableProperty);
            set => SetValue(IsEditableProperty, value);
        }

        /// <summary>
        /// TwoWay, so a value set on the header is written back to the bound source; null by
        /// default.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            propertyName: nameof(Text),
            returnType: typeof(string),
            declaringType: typeof(CategoryHeaderTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay
        );

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly BindableProperty ShowClothingTypeProperty = BindableProperty.Create(
            propertyName: nameof(ShowClothingType),
            returnType: typeof(bool),
            declaringType: typeof(CategoryHeaderTransform),
            defaultValue: false,
            defaultBindingMode: BindingMode.TwoWay
        );

        public bool ShowClothingType
        {
            get => (bool) GetValue(ShowClothingTypeProperty);
            set => SetValue(ShowClothingTypeProperty, value);
        }

        /// <summary>
        /// Opening direction, UpRight by default and TwoWay bound.
        /// </summary>
        public static readonly BindableProperty FixedDirectionProperty =
            BindableProperty.Create(
                propertyName: nameof(FixedDirection),
                returnType: typeof(IContextMenuOpenable.OpenDirection),
                declaringType: typeof(CategoryHeaderTransform),
                defaultValue: IContextMenuOpenable.OpenDirection.UpRight,
                defaultBindingMode: BindingMode.TwoWay
            );

        public IContextMenuOpenable.OpenDirection FixedDirection
        {
            get => (IContextMenuOpenable.OpenDirection) GetValue(FixedDirectionProperty);
            set => SetValue(FixedDirectionProperty, value);
        }

        public static readonly BindableProperty PopupProperty = BindableProperty.Create(
            propertyName: nameof(Popup),
            returnType: typeof(IPopupProvider),
            declaringType: typeof(CategoryHeaderTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay);

        public IPopupProvider Popup
        {
            get => (IPopupProvider) GetValue(PopupProperty);
            set => SetValue(PopupProperty, value);
        }

        /// <summary>
        /// Items shown by the context menu; SetupContextMenuItemDataSources refills this same
        /// collection rather than replacing it.
        /// </summary>
        public ObservableCollection<ContextMenuItemDataObject> ContextMenuItemDataSources { get; set; } =
            new ObservableCollection<ContextMenuItemDataObject>();

        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();


        public CategoryHeaderTransform()
        {
            InitializeComponent();
            SetupContextMenuItemDataSources();
        }

        private void SetupContextMenuItemDataSources()
        {
            // Clearing first keeps repeated calls from TextPropertyChange from stacking duplicate
            // Rename and license items.
            ContextMenuItemDataSources.Clear();

            var renameObject = new ContextMenuItemDataObject
            {
                Text = Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Rename,
                ShortcutText = "",
                IsRed = false,
            };
            renameObject.OnClick += OnClickRename;
            ContextMenuItemDataSources.Add(renameObject);

            var licenseObject = new ContextMenuItemDataObject
            {
                Text = Messages.Current.GUI.AvatarEditor.Common.ShowLicense,
                ShortcutText = "",
                IsRed = false,
            };
            licenseObject.OnClick += OnclickLicense;
            ContextMenuItemDataSources.Add(licenseObject);

            // Notifies bindings once both items are added, since the collection instance itself
            // does not change.
            OnPropertyChanged(nameof(ContextMenuItemDataSources));
        }

        public event UnityEngine.Events.UnityAction<Vector2> OnOpenContextMenuEvent
        {
            // Listener changes go through Forms.mainThread so the UnityEvent is only modified on
            // the main thread.
            add => Forms.mainThread.Send(state => OnOpenContextMenu.AddListener(value), null);
            remove => Forms.mainThread.Send(state => OnOpenContextMenu.RemoveListener(value), null);
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            _contextMenuTransform.IsVisible = true;
            // PushLayer's result becomes the menu's sorting order, and OnClickContextMenuOutside
            // is registered for clicks outside it.
            _contextMenuTransform.SortingOrder = Popup.PushLayer(OnClickContextMenuOutside);
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        public void CloseContextMenu()
        {
            // Only the first close after an open pops the popup layer, so a second call, for
            // example from an item click and then an outside click, does not pop another layer.
            if (!_contextMenuTransform.IsVisible) return;

            Popup.PopLayer();
            _contextMenuTransform.IsVisible = false;
        }

        public void OnClickContextMenuOpen()
        {
            var pos = Input.mousePosition;
            // Caps the menu's y at 70 below the screen top: on a 1080-pixel screen a click at y
            // 1050 opens at 1010, while a click at y 500 stays at 500; x and z come from the mouse
            // unchanged.
            var y = Mathf.Min(pos.y, Screen.height - 70);

            pos.Set(pos.x, y, pos.z);
            OpenContextMenu(pos);
        }

        private void OnClickContextMenuOutside()
        {
            CloseContextMenu();
        }

        public void OnClickRename()
        {
            // The field is made interactable and selected before the menu closes, so typing goes
            // straight into the name.
            _nameInputField.Interactable = true;
            _nameInputField.Body.Select();
            CloseContextMenu();
        }

        public void OnclickLicense()
        {
            // Only closes the menu.
            CloseContextMenu();
        }

        public event Action<string> OnEndEdit;

        void OnEndEditInputField(string message)
        {
            // Locks the field before forwarding, so it stays read-only until Rename is chosen
            // again.
            _nameInputField.Interactable = false;
            OnEndEdit?.Invoke(message);
        }

        protected override void TextPropertyChange()
        {
            // Rebuilds the items so their labels are read again from Messages.Current; the base
            // implementation is not called here.
            SetupContextMenuItemDataSources();
        }
    }
}
