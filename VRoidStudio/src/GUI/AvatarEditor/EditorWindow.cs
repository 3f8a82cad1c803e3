/*
 * Builds the avatar editor's top bar, with a hamburger menu for file and edit commands and a share
 * menu for export and upload paths, and forwards each chosen command to the view model held in
 * BindingContext. Opening a menu fills its item collection, shows its transform, pushes a popup
 * layer and raises the context-menu event with a screen position. Selecting an item, or clicking
 * outside the menu, runs the matching cleanup, which pops that layer, clears the items and hides
 * the menu. Setup and cleanup therefore have to stay paired, so that each PushLayer gets exactly
 * one PopLayer.
 */
using Mux.Markup;
using Mux.Markup.UI;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Events;
using MilaBex.Studio;
using MilaBex.Studio.EditRootScreen;
using MilaBex.UI;
using MilaBex.UI.View;
using VRoidStudio.PhotoBooth.Upload.HubUploadTypeSelectionDialog.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SendOrPostCallback = System.Threading.SendOrPostCallback;

namespace VRoidStudio.GUI.AvatarEditor
{
    public sealed partial class EditorWindow : Mux.Markup.RectTransform, IContextMenuOpenable
    {
        /// <summary>
        /// Popup provider used to stack the open menu as a layer; it has no default, so it must be
        /// set before either menu is opened.
        /// </summary>
        public static readonly BindableProperty PopupProperty = BindableProperty.Create("Popup",
            typeof(IPopupProvider), typeof(EditorWindow));

        public IPopupProvider Popup
        {
            get { return (IPopupProvider) GetValue(PopupProperty); }
            set { SetValue(PopupProperty, value); }
        }

        /// <summary>
        /// Two-way bindable opening direction for the hamburger menu, defaulting to LeftBottom.
        /// </summary>
        public static readonly BindableProperty HamburgerFixedDirectionProperty = BindableProperty.Create(
            "HamburgerFixedDirection", typeof(IContextMenuOpenable.OpenDirection), typeof(EditorWindow),
            IContextMenuOpenable.OpenDirection.LeftBottom, BindingMode.TwoWay);

        public IContextMenuOpenable.OpenDirection HamburgerFixedDirection
        {
            get { return (IContextMenuOpenable.OpenDirection) GetValue(HamburgerFixedDirectionProperty); }
            set { SetValue(HamburgerFixedDirectionProperty, value); }
        }

        /// <summary>
        /// Two-way bindable opening direction for the share menu, defaulting to RightBottom.
        /// </summary>
        public static readonly BindableProperty ShareFixedDirectionProperty = BindableProperty.Create(
            "ShareFixedDirection", typeof(IContextMenuOpenable.OpenDirection), typeof(EditorWindow),
            IContextMenuOpenable.OpenDirection.RightBottom, BindingMode.TwoWay);

        public IContextMenuOpenable.OpenDirection ShareFixedDirection
        {
            get { return (IContextMenuOpenable.OpenDirection) GetValue(ShareFixedDirectionProperty); }
            set { SetValue(ShareFixedDirectionProperty, value); }
        }

        /// <summary>
        /// Transform of the hamburger icon, whose world position anchors where the hamburger menu
        /// opens.
        /// </summary>
        public static readonly BindableProperty HamburgerIconTransformProperty = BindableProperty.Create(
            "HamburgerIconTransform", typeof(UnityEngine.RectTransform), typeof(EditorWindow));

        public UnityEngine.RectTransform HamburgerIconTransform
        {
            get { return (UnityEngine.RectTransform) GetValue(HamburgerIconTransformProperty); }
            set { SetValue(HamburgerIconTransformProperty, value); }
        }

#pragma warning disable 649
        private Mux.Markup.RectTransform _hamburgerMenuButton;
        private Mux.Markup.RectTransform _shareMenuButton;
#pragma warning restore

        /// <summary>
        /// Raised with a screen position whenever either menu opens; both menus share this one
        /// event.
        /// </summary>
        public ContextMenuOpenEvent OnOpenContextMenu { get; } = new ContextMenuOpenEvent();

        /// <summary>
        /// Listener changes are routed through Mux.Forms.mainThread.Send, so the underlying
        /// UnityEvent's listener list is only changed from the main-thread dispatcher.
        /// </summary>
        public event UnityAction<Vector2> OnOpenContextMenuEvent
        {
            add
            {
                Mux.Forms.mainThread.Send((state) => { OnOpenContextMenu.AddListener(value); }, null);
            }
            remove
            {
                Mux.Forms.mainThread.Send((state) => { OnOpenContextMenu.RemoveListener(value); }, null);
            }
        }

        /// <summary>
        /// Items are rebuilt on every open and cleared on every close, so the collection is empty
        /// while the menu is hidden.
        /// </summary>
        public ObservableCollection<ContextMenuItemDataObject> HamburgerContextMenuItemDataSources { get; set; } =
            new ObservableCollection<ContextMenuItemDataObject>();

        public ObservableCollection<ContextMenuItemDataObject> ShareContextMenuItemDataSources { get; set; } =
            new ObservableCollection<ContextMenuItemDataObject>();

        /// <summary>
        /// The UI culture is refreshed before InitializeComponent builds the markup.
        /// </summary>
        public EditorWindow()
        {
            VRoidStudio.UICulture.Translator.UpdateCurrentUICulture();
            InitializeComponent();
        }

        /// <summary>
        /// Builds the hamburger items in display order: save, save as, import custom item, undo,
        /// redo, back to model select.
        /// </summary>
        private void SetupHamburgerContextMenuItemDataSources()
        {
            // When the menu is already visible, this returns early, so a repeated open adds no
            // duplicate items and pushes no second layer.
            if (_hamburgerContextMenuTransform.IsVisible)
            {
                return;
            }

            _hamburgerContextMenuTransform.IsVisible = true;
            // The value returned by PushLayer becomes the menu's sorting order, and the
            // outside-click handler passed to it closes this menu.
            _hamburgerContextMenuTransform.SortingOrder = Popup.PushLayer(OnClickHamburgerContextMenuOutside);


            string controlKeyString = "Ctrl";
            // Only the macOS standalone player gets "Cmd"; every other platform value keeps
            // "Ctrl".
            if (UnityEngine.Application.platform == RuntimePlatform.OSXPlayer)
            {
                controlKeyString = "Cmd";
            }

            var save = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Save,
                ShortcutText = controlKeyString + " + S",
                IsRed = false,
            };
            save.OnClick += OnClickSave;
            HamburgerContextMenuItemDataSources.Add(save);

            var saveAs = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.SaveAs,
                ShortcutText = "                 ",
                IsRed = false,
            };
            saveAs.OnClick += OnClickSaveAs;
            HamburgerContextMenuItemDataSources.Add(saveAs);

            var importCustomItem = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.Studio.ModelPresetsSelector.CustomItemRegistry.ImportCustomItem.Dialogtitle,
                ShortcutText = "                 ",
                IsRed = false,
                IsDivide = true,
            };
            importCustomItem.OnClick += OnClickImportCustomItem;
            HamburgerContextMenuItemDataSources.Add(importCustomItem);

            // Undo and redo availability is read once, when the menu is built, and is not
            // refreshed while the menu stays open.
            var undo = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Undo,
                ShortcutText = "                 ",
                IsRed = false,
                IsDivide = true,
                Interactable = ((ViewModel) BindingContext).GetCanUndo(),
            };
            undo.OnClick += OnClickUndo;
            HamburgerContextMenuItemDataSources.Add(undo);

            var redo = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Redo,
                ShortcutText = "                 ",
                IsRed = false,
                Interactable = ((ViewModel) BindingContext).GetCanRedo(),
            };
            redo.OnClick += OnClickRedo;
            HamburgerContextMenuItemDataSources.Add(redo);

            var backToToModelSelect = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.BackToModelSelect,
                ShortcutText = "                 ",
                IsRed = false,
                IsDivide = true,
            };
            backToToModelSelect.OnClick += OnClickBackToModelSelect;
            HamburgerContextMenuItemDataSources.Add(backToToModelSelect);

            // Bindings are told about the refilled collection after all items have been added.
            OnPropertyChanged(nameof(HamburgerContextMenuItemDataSources));
        }

        /// <summary>
        /// Builds the share items in order: VRM export, hub upload and 3D print export. It uses the
        /// same visibility guard and layer push as the hamburger menu.
        /// </summary>
        private void SetupShareContextMenuItemDataSources()
        {
            if (_shareContextMenuTransform.IsVisible)
            {
                return;
            }

            _shareContextMenuTransform.IsVisible = true;
            _shareContextMenuTransform.SortingOrder = Popup.PushLayer(OnClickShareContextMenuOutside);


            var vrmExport = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.MoveToVRMExport,
                ShortcutText = "",
                IsRed = false,
            };
            vrmExport.OnClick += OnClickVRMExport;
            ShareContextMenuItemDataSources.Add(vrmExport);

            var vroidHubUpload = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel
                    .MoveToMilaBexHubUpload,
                ShortcutText = "",
                IsRed = false,
            };
            vroidHubUpload.OnClick += OnClickVRoidHubUpload;
            ShareContextMenuItemDataSources.Add(vroidHubUpload);

            var printgExport = new ContextMenuItemDataObject
            {
                Text = MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.MoveTo3DPrintExport,
                ShortcutText = "",
                IsRed = false,
            };
            printgExport.OnClick += OnClick3DPrintExport;
            ShareContextMenuItemDataSources.Add(printgExport);

            OnPropertyChanged(nameof(ShareContextMenuItemDataSources));
        }

        /// <summary>
        /// Reverses the hamburger setup by popping the layer pushed at open, emptying the items and
        /// hiding the menu. Both the outside-click handler and every hamburger item handler call it
        /// once.
        /// </summary>
        private void CleanupHamburgerContextMenuItemDataSources()
        {
            Popup.PopLayer();
            HamburgerContextMenuItemDataSources.Clear();
            _hamburgerContextMenuTransform.IsVisible = false;

            OnPropertyChanged(nameof(HamburgerContextMenuItemDataSources));
        }

        /// <summary>
        /// Share-menu counterpart of the hamburger cleanup; it runs after an outside click or after
        /// any share item.
        /// </summary>
        private void CleanupShareContextMenuItemDataSources()
        {
            Popup.PopLayer();
            ShareContextMenuItemDataSources.Clear();
            _shareContextMenuTransform.IsVisible = false;

            OnPropertyChanged(nameof(ShareContextMenuItemDataSources));
        }

        public void OpenContextMenu(Vector2 screenPosition)
        {
            OnOpenContextMenu?.Invoke(screenPosition);
        }

        /// <summary>
        /// Places the menu relative to the hamburger icon. For example, an icon at (300, 700) gives
        /// an open position of (272, 581.4).
        /// </summary>
        public void OnClickHamburgerContextMenuOpen()
        {
            SetupHamburgerContextMenuItemDataSources();
            // The event is raised even when setup returned early because the menu was already
            // open.
            var screenPosition = HamburgerIconTransform.transform.position;
            screenPosition.x -= 28f;
            screenPosition.y -= 118.6f;
            OpenContextMenu(screenPosition);
        }

        /// <summary>
        /// Opens the share menu at the mouse pointer, keeping the pointer's x unchanged.
        /// </summary>
        public void OnClickShareContextMenuOpen()
        {
            SetupShareContextMenuItemDataSources();
            var screenPosition = Input.mousePosition;
            // Caps y at 90 below the screen height. On a 1080-high screen, a pointer at y 1050
            // becomes 990, while a pointer at y 500 stays at 500.
            var offsetY = Mathf.Min(screenPosition.y, Screen.height - 90f);
            screenPosition.Set(screenPosition.x, offsetY, screenPosition.z);
            OpenContextMenu(screenPosition);
        }

        private void OnClickHamburgerContextMenuOutside()
        {
            CleanupHamburgerContextMenuItemDataSources();
        }

        private void OnClickShareContextMenuOutside()
        {
            CleanupShareContextMenuItemDataSources();
        }

        /// <summary>
        /// Each item handler calls the view model first and then closes the menu that holds the
        /// item.
        /// </summary>
        public void OnClickSave()
        {
            ((ViewModel) BindingContext).Save();
            CleanupHamburgerContextMenuItemDataSources();
        }

        public void OnClickSaveAs()
        {
            ((ViewModel) BindingContext).SaveAs();
            CleanupHamburgerContextMenuItemDataSources();
        }

        public void OnClickUndo()
        {
            ((ViewModel) BindingContext).Undo();
            CleanupHamburgerContextMenuItemDataSources();
        }

        public void OnClickRedo()
        {
            ((ViewModel) BindingContext).Redo();
            CleanupHamburgerContextMenuItemDataSources();
        }

        public void OnClickBackToModelSelect()
        {
            ((ViewModel) BindingContext).BackToModelSelect();
            CleanupHamburgerContextMenuItemDataSources();
        }

        public void OnClickVRMExport()
        {
            ((ViewModel) BindingContext).EnterToVRMExport();
            CleanupShareContextMenuItemDataSources();
        }

        public void OnClickVRoidHubUpload()
        {
            // This path goes through the same static helper that the view model is given in
            // AwakeInMainThread, so the menu and any view-model-triggered route share one flow.
            EnterToVRoidHubUpload((ViewModel) BindingContext);
            CleanupShareContextMenuItemDataSources();
        }

        public void OnClickImportCustomItem()
        {
            ((ViewModel) BindingContext).ImportCustomItem();
            CleanupHamburgerContextMenuItemDataSources();
        }

        /// <summary>
        /// Pushes the 3D print screen with a factory that builds its view model from the current
        /// view model's resources, file, bus and legacy photo booth model.
        /// </summary>
        public void OnClick3DPrintExport()
        {
            var viewModel = (ViewModel) BindingContext;
            viewModel.GlobalBus.ScreenNavigation.Push(null, ()
                => new MilaBex.Studio.Print3DScreen.ViewModel(viewModel.Resources, viewModel.CurrentFile,
                    viewModel.GlobalBus, viewModel.obsoleteLegacyPhotoBoothViewModel), false);
            CleanupShareContextMenuItemDataSources();
        }

        private void OnClickPhotoBoothButton()
        {
            ((ViewModel) BindingContext).EnterToPhotoBooth();
        }

        /// <summary>
        /// Hands the static upload helper to the view model once the base awake has run.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            ((ViewModel) BindingContext).RegisterEnterToMilaBexHubUploadAction(EnterToVRoidHubUpload);
        }

        /// <summary>
        /// Unregisters the same static method group that was registered, before the base teardown
        /// runs.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            ((ViewModel) BindingContext).UnRegisterEnterToMilaBexHubUploadAction(EnterToVRoidHubUpload);
            base.DestroyMuxInMainThread();
        }

        /// <summary>
        /// Static, so that registering and unregistering it yield equal delegates. It asks the hub
        /// connection to show a login dialog if there is no login. The continuation then shows an
        /// upload-type dialog whose choice pushes the hub upload screen for that type.
        /// </summary>
        private static void EnterToVRoidHubUpload(ViewModel v1)
        {
            // Everything below runs inside the callback passed to ShowLoginDialogIfNoLogin, so
            // nothing happens until that callback is invoked.
            v1.GlobalBus.HubConnection.ShowLoginDialogIfNoLogin(true, () =>
            {
                var vm = new HubUploadTypeSelectionDialogViewModel(v1.Resources,
                    v1.GlobalBus.DialogProvider,
                    v1.GlobalBus.HubConnection,
                    hubUploadType =>
                    {
                        // The upload screen's view model is created by a factory and receives the
                        // hub upload type chosen in the dialog.
                        v1.GlobalBus.ScreenNavigation.Push(null, ()
                            => new MilaBex.Studio.HubUploadScreen.ViewModel(v1.Resources, v1.CurrentFile, v1.GlobalBus,
                                v1.obsoleteLegacyPhotoBoothViewModel, hubUploadType), false);
                    });
                v1.GlobalBus.DialogProvider.Show(vm);
            });
        }

        /// <summary>
        /// Delegates directly to the view model's settings dialog.
        /// </summary>
        private void CheckSettingDialog()
        {
            ((ViewModel) BindingContext).ShowSettingDialog();
        }
    }
}
