/*
 * Runs the studio's top-level UI flow. MainViewModel builds the provider view models and the
 * GlobalBus, opens the start screen, creates or imports a model, and swaps to the edit root
 * screen. It also intercepts application quit to confirm unsaved work. The model file in
 * _mainModel.currentFile and the CurrentFile view model are kept in step through
 * RenewCurrentFileViewModel, and screens that need a file are pushed only after both exist.
 * ObjectPool keeps a bounded stack of reusable instances. OverlayManager instantiates a rename
 * dialog prefab and awaits its result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Scripting;
using MilaBex.Studio.Analytics.Events;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.EditRootScreen;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.MessageOverlay;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.PhotoBoothScreen;
using MilaBex.Studio.Popup;
using MilaBex.Studio.Progress;
using MilaBex.Studio.Saving;
using MilaBex.Studio.StartScreen;
using MilaBex.Studio.UnSavedDialog;
using MilaBex.Studio.View;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.GenericCamera;
using MilaBex.UI.Messages;
using CyveZo.AssetStorage;
using CyveZo.Common;
using VRoidSDK;

namespace MilaBex.Studio
{
    /// <summary>
    /// Root view model; it listens to the custom item registry so that it can report items that
    /// failed to load.
    /// </summary>
    public sealed class MainViewModel : ViewModelBase, CustomItemRegistry.IListener
    {
        /// <summary>
        /// Shared model state, which the action handler and pushed screens also receive:
        /// currentFile, assetStorage, customItemRegistry and playFabUser.
        /// </summary>
        private readonly MainModel _mainModel;

        public GlobalBus GlobalBus { get; }
        public MainActionHandler ActionHandler { get; }

        private EditModelTransform _editModelTransform;
        /// <summary>
        /// RenewCurrentFileViewModel builds a CurrentFile only when both this transform and
        /// PreviewModelTransform are non-null, so both must be set before a file is created or
        /// opened.
        /// </summary>
        public EditModelTransform EditModelTransform
        {
            get => _editModelTransform;
            set
            {
                _editModelTransform = value;
                OnPropertyChanged();
            }
        }

        private PreviewModelTransform _previewModelTransform;
        public PreviewModelTransform PreviewModelTransform
        {
            get => _previewModelTransform;
            set
            {
                _previewModelTransform = value;
                OnPropertyChanged();
            }
        }

        public SafeArea SafeArea { get; }
        public CurrentFileViewModel CurrentFile { get; private set; }

        public ContextMenu.ContextMenuProviderViewModel ContextMenuProviderViewModel { get; }
        public Popup.PopupProviderViewModel PopupProviderViewModel { get; }
        public Progress.ProgressProviderViewModel ProgressProviderViewModel { get; }
        public Dialog.ViewModel.DialogProviderViewModel DialogProviderViewModel { get; }
        public MessageOverlayViewModel MessageOverlayViewModel { get; }

        private readonly CompositionRenderer _compositionRenderer;

        private RenderTextureManager _mainCameraRenderTextureManager;
        private readonly IObsoleteLegacyPhotoBoothViewModel _obsoleteLegacyPhotoBoothViewModel;

        /// <summary>
        /// True when the active screen is one of six editor screen view model types;
        /// OnActiveScreenChange re-raises this property's notification each time navigation
        /// changes.
        /// </summary>
        public bool IsEditModelActive
        {
            get
            {
                var screen = GlobalBus.ScreenNavigation.ActiveScreen;
                if (
                    screen is EditRootScreen.ViewModel ||
                    screen is HairBoneEditorScreen.ViewModel ||
                    screen is HairDesignEditorScreen.ViewModel ||
                    screen is AccessoryBoneEditorScreen.ViewModel ||
                    screen is AccessoryDesignEditorScreen.ViewModel ||
                    screen is TextureEditorScreen.ViewModel
                )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Static and given only a weak reference, so the navigation event never keeps this view
        /// model alive; once it is collected, the handler removes itself on the next screen change.
        /// </summary>
        private static void RegisterOnActiveScreenChangeHandler(ScreenNavigationViewModel screenNavigation, WeakReference<MainViewModel> weakSelf) // 循環参照回避的に引数で渡した方がよい
        {
            // Declared as null first so that the lambda can refer to itself when it unsubscribes.
            Action handler = null;
            handler = () =>
            {
                if (weakSelf.TryGetTarget(out var mainViewModel))
                {
                    mainViewModel.OnActiveScreenChange();
                }
                else
                {
                    screenNavigation.OnActiveScreenChange -= handler;
                }
            };
            screenNavigation.OnActiveScreenChange += handler;
        }

        private void OnActiveScreenChange()
        {
            OnPropertyChanged(nameof(IsEditModelActive));
        }

        /// <summary>
        /// Setting this replaces the composition renderer's managers with a one-element array
        /// holding the new value, before the change is notified.
        /// </summary>
        public RenderTextureManager MainCameraRenderTextureManager
        {
            get => _mainCameraRenderTextureManager;
            set
            {
                _mainCameraRenderTextureManager = value;
                UpdateCompositionRenderer();
                OnPropertyChanged();
            }
        }

        public MainViewModel(
            BindableResources resources,
            MainModel mainModel,
            CompositionRenderer compositionRenderer,
            MilaBex.UI.GenericCamera.MultipleRenderTextureCamera avatarCamera,
            AvatarCameraPosition editAvatarCameraPosition,
            AvatarCameraPosition photoBoothAvatarCameraPosition,
            IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel,
            UnityTablet.UnityTabletPlugin unityTabletPlugin,
            SDKConfiguration sdkConfiguration) : base(resources)
        {
            _mainModel = mainModel;

            // ViewModels
            SafeArea = new SafeArea();
            // The providers are created before GlobalBus because its constructor receives each of
            // them.
            ContextMenuProviderViewModel = new ContextMenu.ContextMenuProviderViewModel(Resources);
            PopupProviderViewModel = new Popup.PopupProviderViewModel(Resources);
            ProgressProviderViewModel = new Progress.ProgressProviderViewModel(Resources);
            // safeArea を参照止めするのは気持ち悪い。
            DialogProviderViewModel = new Dialog.ViewModel.DialogProviderViewModel(Resources, SafeArea);
            MessageOverlayViewModel = new MessageOverlayViewModel(Resources);

            // Exposes the popup provider through the shared Resources object.
            Resources.Popup = PopupProviderViewModel;

            _compositionRenderer = compositionRenderer;

            // The hub connection reports through the dialog provider created above.
            var hubConnection = new HubConnection.HubConnection(resources, sdkConfiguration, DialogProviderViewModel);

            GlobalBus = new GlobalBus(
                this,
                ContextMenuProviderViewModel,
                PopupProviderViewModel,
                ProgressProviderViewModel,
                DialogProviderViewModel,
                MessageOverlayViewModel,
                hubConnection,
                unityTabletPlugin
            );

            // The cameras are assigned only after GlobalBus exists, because they are stored on it.
            GlobalBus.Common3D.AvatarCamera = avatarCamera;
            GlobalBus.EditAvatarCameraPosition = editAvatarCameraPosition;
            GlobalBus.PhotoBoothAvatarCameraPosition = photoBoothAvatarCameraPosition;

            GlobalBus.IdleDetect += OnIdleDetect;

            // Action Handlers

            ActionHandler = new MainActionHandler(Resources, _mainModel, this);

            // Deps

            _obsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;

            // 起動時は CurrentFileViewModel なし
            CurrentFile = null;

            // Principle: Model はどこからでも参照できるので、イベントを傍受するなら ViewModel で
            RegisterOnActiveScreenChangeHandler(GlobalBus.ScreenNavigation, new WeakReference<MainViewModel>(this));

            // The start screen is the first screen; the factory lambda leaves its construction to
            // the navigation.
            GlobalBus.ScreenNavigation.Push(null, () => new StartScreen.ViewModel(this, resources, GlobalBus));
            // Registers this instance so that the registry calls OnUpdateFiles and
            // OnUpdateStashed.
            mainModel.customItemRegistry.Subscribe(this);
        }

        private void OnIdleDetect(MilaBex.UI.Component.IdleDetector.IdleDetectEventArgs eventArgs)
        {
            // Unity's CollectIncremental takes nanoseconds, so 5 * 1000 * 1000 gives the
            // incremental collector up to 5 ms each time idle is detected.
            GarbageCollector.CollectIncremental(5 * 1000 * 1000);
        }

        private void UpdateCompositionRenderer()
        {
            // The whole array is replaced; a null manager still yields an array holding one null
            // element.
            _compositionRenderer.RenderTextureManagers = new[]
            {
                _mainCameraRenderTextureManager
            };
        }

        // NOTE: Must be called from UI context
        internal async void InitializeCurrentFileAndMoveToEditRoot(string presetPattern, string modelVariantType)
        {
            // The loading overlay is started here and finished on both the failure path and the
            // success path before anything else is shown.
            GlobalBus.MessageOverlayProvider.Start(Messages.V1.Studio.StartScreen.ModelLoadingLabel);
            var storage = _mainModel.assetStorage;
            Model model;
            try
            {
                // Model.Create reports through callbacks; the TaskCompletionSource turns them into
                // an awaitable, so the error callback rethrows inside this try and reaches the
                // catch.
                var taskCompletionSource = new TaskCompletionSource<Model>();
                // The running app version fills both version fields of the new file's metadata.
                var verNum = CyveZo.Common.AppVersion.CreateWithString(Application.version);
                var fileMetaData = new VRoidFileMetaData(
                    verNum,
                    verNum,
                    "N00",
                    "N00",
                    modelVariantType
                );
                Model.Create(
                    Resources,
                    storage,
                    fileMetaData,
                    presetPattern,
                    modelVariantType,
                    (m) => { taskCompletionSource.SetResult(m); },
                    (e) => { taskCompletionSource.SetException(e); }
                );
                model = await taskCompletionSource.Task;
            }
            catch (Exception e)
            {
                GlobalBus.MessageOverlayProvider.Finish();
                GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(
                    Resources, MilaBex.UI.Messages.Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.NewErrorTitle,
                    MilaBex.UI.Messages.Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.NewErrorDescription
                ));
                UnityEngine.Debug.LogException(e);
                return;
            }

            GlobalBus.MessageOverlayProvider.Finish();

            // The file model must be set before RenewCurrentFileViewModel, which reads it to build
            // CurrentFile.
            _mainModel.currentFile = new CurrentFileModel(model, null);
            RenewCurrentFileViewModel();
            ActionHandler.SetListener();

            // CurrentFile stays null if either model transform has not been set yet; because this
            // is an async void method, the exception goes to the synchronization context instead
            // of to a caller.
            if (CurrentFile == null)
            {
                throw new InvalidOperationException(); // テストケースがなく稀にありそうなのでログクラッシュの代わりに残しておく
            }

            // Queues a registry update and clears stashed custom items before the edit screen
            // opens.
            _mainModel.customItemRegistry.QueueUpdate();
            _mainModel.customItemRegistry.ClearStashedCustomItem();

            // Pops the top screen and pushes the edit root screen in its place, passing it both
            // the file model and its view model.
            GlobalBus.ScreenNavigation.Pop(null, false);
            GlobalBus.ScreenNavigation.Push(null, () =>
                new EditRootScreen.ViewModel(
                    Resources,
                    _mainModel.currentFile,
                    CurrentFile,
                    GlobalBus,
                    this,
                    _obsoleteLegacyPhotoBoothViewModel,
                    ActionHandler,
                    _mainModel.playFabUser,
                    _mainModel.customItemRegistry
                )
            );

            // The analytics event name is the enum member's name, produced by ToString.
            AnalyticsEvent.Custom(EventName.studio_model_create_new.ToString());
        }

        // NOTE: Must be called from UI context
        internal void DeinitializeCurrentFile()
        {
            // Clearing the file first makes the renew step set CurrentFile to null, then every
            // screen of the file-bearing base type is popped.
            _mainModel.currentFile = null;
            RenewCurrentFileViewModel();
            GlobalBus.ScreenNavigation.PopAllOfType<ScreenWithCurrentFileViewModelBase>(null, false, false);
        }

        // NOTE: Must be called from UI context
        internal void RenewCurrentFileViewModel()
        {
            var c = _mainModel.currentFile;
            // For example, with a file loaded but PreviewModelTransform still null, CurrentFile
            // becomes null. The notification is raised in either case.
            if (c != null && _editModelTransform != null && _previewModelTransform != null)
            {
                CurrentFile = new CurrentFileViewModel(Resources, c, _editModelTransform, _previewModelTransform);
            }
            else
            {
                CurrentFile = null;
            }
            OnPropertyChanged(nameof(CurrentFile));
        }

        // NOTE: Must be called from UI context
        internal async void ImportFileAndMoveToEditRoot(string path, bool dontSetPath)
        {
            GlobalBus.MessageOverlayProvider.Start(Messages.V1.Studio.StartScreen.ModelLoadingLabel);

            // NOTE: I want to display overlay in start screen immediately but doesn't.
            // (Unity might not display overlay until UI event; start, update, etc.)
            await Task.Delay(1);

            try
            {
                // Open is expected to fill both currentFile and CurrentFile; if either is still
                // null afterwards, the method returns quietly with the overlay closed and the
                // current screen kept.
                await ActionHandler.Open(path, dontSetPath);
            }
            catch (Exception e)
            {
                GlobalBus.MessageOverlayProvider.Finish();
                GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(
                    Resources, MilaBex.UI.Messages.Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorTitle,
                    MilaBex.UI.Messages.Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorDescription
                ));
                UnityEngine.Debug.LogException(e);
                return;
            }

            GlobalBus.MessageOverlayProvider.Finish();
            if (_mainModel.currentFile == null || CurrentFile == null)
                return;

            _mainModel.customItemRegistry.QueueUpdate();
            _mainModel.customItemRegistry.ClearStashedCustomItem();

            GlobalBus.ScreenNavigation.Pop(null, false);
            GlobalBus.ScreenNavigation.Push(null, () =>
                new EditRootScreen.ViewModel(
                    Resources,
                    _mainModel.currentFile,
                    CurrentFile,
                    GlobalBus,
                    this,
                    _obsoleteLegacyPhotoBoothViewModel,
                    ActionHandler,
                    _mainModel.playFabUser,
                    _mainModel.customItemRegistry
                )
            );

            // The path is added to the access history only after the edit screen has been pushed.
            ModelFileAccessHistory.Add(path);

            AnalyticsEvent.Custom(EventName.studio_model_open.ToString());
        }

        public void OnUpdateFiles(CustomItemRegistry sender, IReadOnlyCollection<CustomItemObservationFailureItem> customItemObservationFailureItems)
        {
            // A notification appears only when at least one item failed to load; its single OK
            // action has an empty callback.
            if (customItemObservationFailureItems.Count > 0)
            {
                GlobalBus.DialogProvider.ShowNotification(new TextConfirmationDialogViewModel(Resources, new[]
                {
                    new ConfirmationAction
                    {
                        TranslatedText = MilaBex.UI.Messages.Messages.Current.Common.OK,
                    },
                }, () => { }, MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.FailedToLoadCustomItemsMessage));
            }
        }

        /// <summary>
        /// Stashed-item updates need no reaction here.
        /// </summary>
        public void OnUpdateStashed(CustomItemRegistry sender) { }

        /// <summary>
        /// Used as a wantsToQuit handler: it returns true only when no file-bearing screen is
        /// active, after posting the quit; otherwise it returns false to cancel this quit and lets
        /// the screen's Exit flow call back later. The edit root is checked first, and its callback
        /// quits directly; other file-bearing screens go through ConfirmUnSaved2.
        /// </summary>
        public bool ConfirmUnSaved()
        {
            if (GlobalBus.ScreenNavigation.ActiveScreen is EditRootScreen.ViewModel editRootScreenViewModel)
            {
                editRootScreenViewModel.Exit(false, () => ExitAnyways());
            }
            else if (GlobalBus.ScreenNavigation.ActiveScreen is ScreenWithCurrentFileViewModelBase modelEditorScreenViewModel)
            {
                modelEditorScreenViewModel.Exit(false, () => ConfirmUnSaved2());
            }
            else
            {
                ExitAnyways();
                return true;
            }
            return false;
        }

        private void ExitAnyways()
        {
            // Unsubscribing before the quit keeps ConfirmUnSaved from intercepting it again; the
            // quit itself is posted through MainThread.
            Application.wantsToQuit -= ConfirmUnSaved;
            MainThread.Post(Application.Quit);
        }

        private void ConfirmUnSaved2()
        {
            if (ActionHandler.IsUnSaved)
            {
                // The dialog offers either saving (OnSave) or leaving without saving (OnExit).
                GlobalBus.DialogProvider.Show(new UnSavedDialogViewModel(GlobalBus, Resources, OnSave, OnExit));
            }
            else
            {
                ExitAnyways();
            }
        }

        /// <summary>
        /// A successful save quits; a failed or declined save loops back to ConfirmUnSaved2, which
        /// shows the dialog again while changes remain unsaved.
        /// </summary>
        private async void OnSave(UnSavedDialogViewModel unSaveDialogViewModel)
        {
            if (await ActionHandler.Save())
            {
                ExitAnyways();
            }
            else
            {
                ConfirmUnSaved2();
            }
        }

        /// <summary>
        /// Quits without saving.
        /// </summary>
        private void OnExit(UnSavedDialogViewModel unSaveDialogViewModel)
        {
            ExitAnyways();
        }
    }

    // Unity Object の pooling を行いたくないクラスに : class 制約を使えるように generic type constraints として実装した
    // class 型を型引数に取ったとき、生成しようとした Unity Object は null になる（＝だまって GC の対象になる）
    // ので、null かどうか (does not derive UnityEngine.Object) をチェックしようとしたときにコンパイルエラーになるように強制する
    public sealed class ObjectPool<T> where T : class
    {
        /// <summary>
        /// Limits how many idle instances are kept, not how many are handed out; a capacity of zero
        /// or less keeps none.
        /// </summary>
        private readonly int _capacity;
        private readonly Func<T> _objectCreator;
        private readonly Action<T> _objectCleanup;

        /// <summary>
        /// Used as a LIFO stack: items are added and removed at the end.
        /// </summary>
        private readonly List<T> _objects = new List<T>();

        public ObjectPool(int capacity, Func<T> objectGenerator, Action<T> objectCleanup)
        {
            _capacity = capacity;
            _objectCreator = objectGenerator ?? throw new ArgumentNullException(nameof(objectGenerator));
            _objectCleanup = objectCleanup ?? throw new ArgumentNullException(nameof(objectCleanup));
        }

        /// <summary>
        /// Returns the most recently pooled item, or creates one when the pool is empty; pooled
        /// items are not cleaned again here, since cleanup already ran when they were returned.
        /// </summary>
        public T Get()
        {
            if (_objects.Count == 0)
            {
                var item = _objectCreator();
                if (item == null)
                {
                    throw new InvalidOperationException("_objectCreator returned null");
                }
                return item;
            }
            var last = _objects[_objects.Count - 1];
            _objects.RemoveAt(_objects.Count - 1);
            return last;
        }

        /// <summary>
        /// Null is ignored. When the pool is full, the item is dropped without cleanup; for
        /// example, with capacity 2 and 2 items pooled, a third return is discarded. If cleanup
        /// throws, the exception is logged and the item is not pooled.
        /// </summary>
        public void Return(T item)
        {
            if (item == null)
            {
                return;
            }
            if (_objects.Count < _capacity)
            {
                try
                {
                    _objectCleanup(item);
                    _objects.Add(item);
                }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                }
            }
        }
    }

    /// <summary>
    /// Turns the rename dialog prefab into an awaitable call.
    /// </summary>
    public sealed class OverlayManager
    {
        private readonly MainViewModel _mainViewModel;

        public OverlayManager(MainViewModel mainViewModel)
        {
            _mainViewModel = mainViewModel;
        }

        internal async Task<RenameDialogController.Result> RenameDialog(string initialValue)
        {
            var asset = _mainViewModel.Resources.RenameDialogPrefab;
            // A new instance is created on every call and destroyed in the finally block, so no
            // dialog outlives the call.
            var renameDialog = UnityEngine.Object.Instantiate(asset);
            try
            {
                // The controller is looked up at a fixed child path in the instance; if the lookup
                // fails, the finally block still destroys the instance.
                var controller = renameDialog.transform.Find("DialogCanvas/RenameDialog")
                    .GetComponent<RenameDialogController>();
                controller.SetName(initialValue);

                var t = new TaskCompletionSource<RenameDialogController.Result>();
                // Rename and cancel complete the same task; the caller tells them apart through
                // the Result passed back.
                controller.OnRenamed += (result) => t.SetResult(result);
                controller.OnCancelled += (result) => t.SetResult(result);
                controller.OpenDialog();
                var dialogResult = await t.Task;
                // The dialog is closed before the finally block destroys the instance, and
                // destruction also happens if awaiting throws.
                controller.CloseDialog();

                return dialogResult;
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(renameDialog);
            }
        }
    }
}
