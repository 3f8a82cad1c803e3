/*
 * Backs the start screen. It fills three lists of model entries (recent files, older beta-format
 * files and bundled samples), each from its own worker thread. Each worker reads a thumbnail off
 * the main thread, then posts the texture, sprite and collection work back to the captured
 * synchronization context. Login moves the screen from login mode to model selection, either right
 * away when agreements were already accepted or from the agreements dialog opened by Start.
 * Rename, duplicate, remove and open-folder act on the item last chosen through
 * OnClickModelMenuButton, so that call must come first. Dispose raises a flag that the workers and
 * posted callbacks check, joins the threads and destroys the thumbnails.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using UnityEngine.Analytics;
using MilaBex.Studio.AccountIcon.SettingDialog.ViewModel;
using MilaBex.Studio.Analytics.Events;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.StartScreen.AgreementsConfirmationDialog.ViewModel;
using MilaBex.Studio.StartScreen.BaseSelectDialog.ViewModel;
using MilaBex.Studio.StartScreen.BetaModelImportDialog.ViewModel;
using MilaBex.Studio.StartScreen.BetaModelImportErrorDialog.ViewModel;
using MilaBex.Studio.StartScreen.View;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.Util;
using MilaBex.UI;
using MilaBex.UI.EditorOption;
using CyveZo.Common;
using CyveZo.Common.Container;
using Messages = MilaBex.UI.Messages.Messages;
using Rect = UnityEngine.Rect;
using Texture2D = UnityEngine.Texture2D;
using Vector2 = UnityEngine.Vector2;

namespace MilaBex.Studio.StartScreen
{
    public sealed class ViewModel : ScreenViewModelBase
    {
        /// <summary>
        /// Captured in the constructor. FillModelInBackgroundThread posts through it, so the
        /// texture, sprite and collection work for each loaded item runs on the thread that built
        /// this view model.
        /// </summary>
        private readonly System.Threading.SynchronizationContext _mainThreadContext;
        private readonly GlobalBus _globalBus;
        /// <summary>
        /// Volatile because worker threads and posted callbacks read it while Dispose writes it.
        /// Every loader loop iteration and every posted callback checks it, so loading stops once
        /// disposal begins.
        /// </summary>
        private volatile bool _disposed;
        /// <summary>
        /// Only Login changes this, setting it to ModelSelection.
        /// </summary>
        private StartScreenMode _startScreenMode;
        private IHubConnection _hubConnection;
        /// <summary>
        /// The item whose context menu was opened last. Rename, duplicate, remove and open-folder
        /// all act on it and throw if it is still null.
        /// </summary>
        private ModelSelectItemViewModel _currentSelectItem;

        /// <summary>
        /// Raises change notifications for both string dictionaries so bound text picks up the
        /// newly selected language.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CommonDictionary));
            OnPropertyChanged(nameof(Dictionary));
        }

        /// <summary>
        /// Turns true once the first beta entry is posted. FillModelInBackgroundThread raises this
        /// property's change notification after adding each beta item.
        /// </summary>
        public bool BetaModelItemsAreActive => OldModelItemDataSources.Count > 0;

        public override UI.Shortcut.ShortcutHandler ShortcutHandler { get; }

        public MainViewModel MainViewModel { get; }
        public StartScreenMode StartScreenMode => _startScreenMode;
        public Studio.Announcements.AnnouncementViewModel AnnouncementViewModel { get; }

        public bool IsLoginMode => this.StartScreenMode == StartScreenMode.Login;

        public bool IsModelSelectionMode => this.StartScreenMode == StartScreenMode.ModelSelection;

        public Studio.AccountIcon.ViewModel AccountIconViewModel { get; }
        public event Action OnClickContextMenu;

        /// <summary>
        /// Decides which duplicate path OnClickDuplicate takes and whether a rename also updates
        /// the access history.
        /// </summary>
        public bool IsBetaCurrentSelectItem
        {
            get
            {
                if (_currentSelectItem == null)
                {
                    return false;
                }
                return OldModelItemDataSources.Contains(_currentSelectItem);
            }
        }

        public SuffixDictionary CommonDictionary { get; } = new SuffixDictionary("Common");
        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.StartScreen");
        /// <summary>
        /// Recent models. Index 0 holds the create-new button added in the constructor. This is why
        /// inserts of fresh imports use index 1 and why the size cap in DuplicateModel subtracts
        /// one.
        /// </summary>
        public ObservableCollection<IModelSelectItemViewModel> ModelItemDataSources { get; } = new ObservableCollection<IModelSelectItemViewModel>();
        public ObservableCollection<IModelSelectItemViewModel> OldModelItemDataSources { get; } = new ObservableCollection<IModelSelectItemViewModel>();
        public ObservableCollection<IModelSelectItemViewModel> SampleModelItemDataSources { get; } = new ObservableCollection<IModelSelectItemViewModel>();

        /// <summary>
        /// Loader threads that Dispose joins. The list is only touched from the constructor and
        /// Dispose.
        /// </summary>
        private readonly List<System.Threading.Thread> _threads = new List<System.Threading.Thread>();

        public ViewModel(MainViewModel mainViewModel, BindableResources resources, GlobalBus globalBus) : base(resources)
        {
            this.MainViewModel = mainViewModel;
            _hubConnection = mainViewModel.GlobalBus.HubConnection;
            this.AnnouncementViewModel = new Studio.Announcements.AnnouncementViewModel(this.Resources);
            _globalBus = globalBus;

            WindowTitleUtil.Update();

            // Must be read on the main thread before any loader starts, because the loaders post
            // back through this context.
            _mainThreadContext = System.Threading.SynchronizationContext.Current;

            var createNewModelButtonViewModel = new CreateNewModelButtonViewModel(resources);
            createNewModelButtonViewModel.OnClickCreateNewButton += InitializeCurrentFileAndMoveToEditRoot;
            AccountIconViewModel = new Studio.AccountIcon.ViewModel(this.MainViewModel.GlobalBus, resources);

            // Added before the loader threads start, so the button sits at index 0 ahead of every
            // history entry posted later.
            ModelItemDataSources.Add(createNewModelButtonViewModel);

            // When agreements were already accepted, the screen goes straight to model selection.
            // Otherwise it stays in its initial mode until the dialog shown by Start calls Login.
            if (UI.EditorOption.EditorOptionManager.Instance.EditorOption.Preference.allAgreementsAreAccepted == AllAgreementsAreAccepted.OK)
            {
                Login();
            }

            // Each list is filled by its own thread, so the three lists populate independently of
            // each other.
            StartFillModelsThread(resources);
            StartFillBetaModelsThread(resources);
            StartFillSampleModelsThread(resources);
            _hubConnection.LoginSilently();
        }

        private void StartFillBetaModelsThread(BindableResources resources)
        {
            // Checked before any thread is created, so a missing beta folder costs no thread at
            // all.
            if (!Directory.Exists(ModelFileAccessHistory.BetaPath))
            {
                Debug.Log("BetaPath does not exist");
                return;
            }
            var thread = new System.Threading.Thread(()=>
            {
                FileInfo[] fileInfos;
                try
                {
                    // Sorted newest-created first. Enumeration is still wrapped because the folder
                    // can vanish or become unreadable after the existence check. On failure the
                    // thread ends quietly and the beta list stays empty.
                    fileInfos = new DirectoryInfo(ModelFileAccessHistory.BetaPath)
                        .GetFiles()
                        .OrderByDescending(fileInfo => fileInfo.CreationTime)
                        .ToArray();
                }
                catch (IOException) { return; }
                catch (SecurityException) { return; }

                foreach (var fileInfo in fileInfos)
                {
                    if (_disposed)
                    {
                        return;
                    }

                    // Case-insensitive suffix match: "Model.VROID" qualifies, while
                    // "model.vroid.bak" does not.
                    if (fileInfo.Name.EndsWith(".vroid", true, CultureInfo.InvariantCulture))
                    {
                        // beta=true makes the fill step confirm the file format and read the
                        // thumbnail through BetaModelUtil. Files that fail the check are skipped
                        // without a placeholder.
                        FillModelInBackgroundThread(resources, fileInfo.FullName, OldModelItemDataSources, true, false, true, false);
                    }
                }
            });
            _threads.Add(thread);
            thread.Start();
        }

        private void StartFillSampleModelsThread(BindableResources resources)
        {
            var streamingAssetsPath = Application.streamingAssetsPath;
            var thread = new System.Threading.Thread(()=>
            {
                FileInfo[] fileInfos;
                try
                {
                    // Sorted by file name so the samples appear in a fixed alphabetical order.
                    // Read failures end the thread quietly, the same way the beta loader handles
                    // them.
                    fileInfos = new DirectoryInfo(ModelFileAccessHistory.SamplePath)
                        .GetFiles()
                        .OrderBy(fileInfo => fileInfo.Name)
                        .ToArray();
                }
                catch (IOException) { return; }
                catch (SecurityException) { return; }

                foreach (var fileInfo in fileInfos)
                {
                    if (_disposed)
                    {
                        return;
                    }

                    if (fileInfo.Name.EndsWith(".vroid", true, CultureInfo.InvariantCulture))
                    {
                        // sampleModel=true is later passed to Open as dontSetPath. useMenu=false
                        // gives samples no context menu.
                        FillModelInBackgroundThread(resources, fileInfo.FullName, SampleModelItemDataSources, false, true, false, false);
                    }
                }
            });
            _threads.Add(thread);
            thread.Start();
        }

        private void StartFillModelsThread(BindableResources resources)
        {
            // The history object is built on the calling thread, but its Paths are enumerated on
            // the worker thread.
            var history = new ModelFileAccessHistory();

            var thread = new System.Threading.Thread(()=>
            {
                foreach (var path in history.Paths)
                {
                    if (_disposed)
                    {
                        return;
                    }

                    // History paths are used as they are, with no extension filter, and their
                    // entries get a context menu.
                    FillModelInBackgroundThread(resources, path, ModelItemDataSources, false, false, true, false);
                }
            });
            thread.Start();
            _threads.Add(thread);
        }

        /// <summary>
        /// Runs on a worker thread apart from the posted part. The flags mean: beta checks the
        /// format and reads the thumbnail the beta way, sampleModel is forwarded to Open, useMenu
        /// sets HasMenu, and insertToFirst places the entry right after the create-new button.
        /// </summary>
        private void FillModelInBackgroundThread(BindableResources resources, string path, ObservableCollection<IModelSelectItemViewModel> modelItemDataSources, bool beta, bool sampleModel, bool useMenu, bool insertToFirst)
        {
            EncodedThumbnail encodedThumbnail;

            if (beta)
            {
                if (!BetaModelUtil.IsBetaModelFile(path))
                {
                    return;
                }
                encodedThumbnail = BetaModelUtil.ReadThumbnail(path);
            }
            else
            {
                // A null result here, or from the beta reader, falls through to the gray
                // placeholder texture below.
                encodedThumbnail = ContainerUtil.LoadEncodedThumbnail(path);
            }

            // Unity objects and bound collections are created and changed inside the posted
            // callback, on the captured main-thread context, rather than on the worker thread.
            _mainThreadContext.Post(s =>
            {
                // Dispose may run between posting and execution. Returning here avoids creating a
                // texture and sprite that no list would hold, so Dispose would never destroy them.
                if (_disposed)
                {
                    return;
                }

                Texture2D texture;
                if (encodedThumbnail == null)
                {
                    // A 1x1 texture tinted with the palette's gray stands in for a missing
                    // thumbnail.
                    texture = new Texture2D(1, 1);
                    texture.SetPixel(0, 0, this.ColorSet.Gray10);
                }
                else
                {
                    texture = encodedThumbnail.LoadToTexture2D();
                }
                // The texture is named after the file path, which makes it traceable in Unity's
                // object listings.
                texture.name = path;

                var item = new ModelSelectItemViewModel(resources);
                // The sprite covers the whole texture and has a centered pivot.
                item.Image = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                item.Name = Path.GetFileNameWithoutExtension(path);
                item.Path = path;
                item.HasMenu = useMenu;
                // The handler captures sampleModel, so clicking a sample opens it with
                // dontSetPath=true, while recent and beta entries pass false.
                item.OnClickItem += () =>
                {
                    if (_disposed)
                    {
                        return;
                    }
                    Open(item.Path, sampleModel);
                };
                item.OnClickMenuButton += OnClickModelMenuButton;

                // Entries with the same path are removed first, so reloading a path (for example
                // after a beta import) replaces its entry instead of duplicating it. ToArray
                // snapshots the matches so the collection is not changed while it is being
                // enumerated.
                var existings = modelItemDataSources.OfType<ModelSelectItemViewModel>().Where(existing => existing.Path == item.Path).ToArray();
                foreach (var existing in existings)
                {
                    modelItemDataSources.Remove(existing);
                }

                // Index 1 keeps the create-new button at index 0. Only freshly converted beta
                // imports use this branch.
                if (insertToFirst)
                {
                    modelItemDataSources.Insert(1, item);
                }
                else
                {
                    modelItemDataSources.Add(item);
                }

                if (beta)
                {
                    OnPropertyChanged(nameof(BetaModelItemsAreActive));
                }
            }, null);
        }

        /// <summary>
        /// Runs the conversion task, then marshals its outcome to the main thread. A faulted task
        /// rethrows when Result is read, which shows the import error dialog. A null result ends
        /// quietly. A successful path is recorded in the history, shown at the top of the recent
        /// list and reported as an analytics event.
        /// </summary>
        private void ImportBetaModel(string inputPath)
        {
            this.MainViewModel.ActionHandler.ImportBetaModel(inputPath)
                .ContinueWith(task =>
                {
                    MainThread.Post(() =>
                    {
                        string outputPath;
                        try
                        {
                            outputPath = task.Result;
                        }
                        catch (Exception exception)
                        {
                            this.MainViewModel.GlobalBus.DialogProvider.Show(new BetaModelImportErrorDialogViewModel(this.Resources));
                            Debug.LogException(exception);
                            return;
                        }

                        if (outputPath == null)
                        {
                            return;
                        }

                        ModelFileAccessHistory.Add(outputPath);
                        // Called here on the main thread, so this thumbnail read happens
                        // synchronously, and the entry appears when the posted callback runs.
                        FillModelInBackgroundThread(this.Resources, outputPath, ModelItemDataSources, false, false, true, true);
                        AnalyticsEvent.Custom(EventName.studio_model_converted.ToString(), null);
                    });
                });
        }

        public void InitializeCurrentFileAndMoveToEditRoot()
        {
            this.MainViewModel.GlobalBus.DialogProvider.Show(new BaseSelectDialogViewModel(this.Resources, this.MainViewModel));
        }

        public async void Open()
        {
            // A null path means the file dialog was dismissed without a choice.
            var path = await FileDialogUtil.OpenFilePanelSingle(Translator.Translate("GUI.AvatarEditor.EditorWindowViewModel.Open"), null, GetVRoidExtensionFilters());
            if (path == null)
            {
                return;
            }

            Open(path, false);
        }

        /// <summary>
        /// Beta-format files are never opened directly. A dialog offers to convert them, and only
        /// its confirm callback starts ImportBetaModel. Other files go to the editor with
        /// dontSetPath forwarded.
        /// </summary>
        private void Open(string path, bool dontSetPath)
        {
            if (BetaModelUtil.IsBetaModelFile(path))
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new BetaModelImportDialogViewModel(this.Resources, ()=>
                {
                    ImportBetaModel(path);
                }));
                return;
            }

            this.MainViewModel.ImportFileAndMoveToEditRoot(path, dontSetPath);
        }

        public void OpenAnnouncement()
        {
            AnnouncementViewModel.OpenAnnouncement();
        }

        /// <summary>
        /// The flag is set first so loader loops and pending posted callbacks bail out while the
        /// joins below wait.
        /// </summary>
        public override void Dispose()
        {
            this._disposed = true;

            foreach (var thread in _threads)
            {
                // Each thread gets up to five seconds, so with three loaders, disposal can block
                // for about fifteen seconds at worst before interrupting them.
                var timeout = TimeSpan.FromSeconds(5);
                if (!thread.Join(timeout))
                {
                    Debug.LogErrorFormat("Thread id={0} didn't join within {1}", thread.ManagedThreadId, timeout);
                    thread.Interrupt();
                }
            }
            _threads.Clear();

            // ToArray snapshots the entries before the lists are cleared. OfType is lazy, so
            // without the snapshot the loop below would enumerate lists that are already empty.
            var modelSelectItemViewModels = this.ModelItemDataSources.Concat(this.OldModelItemDataSources).Concat(this.SampleModelItemDataSources).ToArray().OfType<ModelSelectItemViewModel>();
            this.ModelItemDataSources.Clear();
            this.OldModelItemDataSources.Clear();
            this.SampleModelItemDataSources.Clear();

            foreach (var selectItemViewModel in modelSelectItemViewModels)
            {
                if (selectItemViewModel.Image != null)
                {
                    if (selectItemViewModel.Image.texture != null)
                    {
                        // The texture is destroyed before its sprite because it is reached through
                        // the sprite's texture property.
                        UnityEngine.Object.Destroy(selectItemViewModel.Image.texture);
                    }
                    UnityEngine.Object.Destroy(selectItemViewModel.Image);
                }
            }

            AccountIconViewModel.Dispose();
        }

        /// <summary>
        /// Records which item the menu belongs to, then raises OnClickContextMenu.
        /// </summary>
        public void OnClickModelMenuButton(ModelSelectItemViewModel item)
        {
            _currentSelectItem = item;
            OnClickContextMenu?.Invoke();
        }

        public async void OnClickRename()
        {
            if (_currentSelectItem == null)
            {
                throw new System.NullReferenceException("_currentSelectPath is null");
            }
            // The file may have been moved or deleted outside the app since the list was loaded.
            // In that case an open error is shown and nothing is renamed.
            if (!File.Exists(_currentSelectItem.Path))
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorTitle, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorDescription));
                Debug.LogErrorFormat("{0} does not exist", _currentSelectItem.Path);
                return;
            }

            var saveDirectory = Path.GetDirectoryName(_currentSelectItem.Path);
            // Both dialog callbacks complete the same source, so the await below resumes once the
            // user either confirms or cancels.
            var t = new System.Threading.Tasks.TaskCompletionSource<RenameDialogViewModel.Result>();
            var dialogViewModel = new RenameDialogViewModel(_globalBus.Resources, Messages.Current.GUI.StartScreen.RenameModel, _currentSelectItem.Name, r => t.SetResult(r), r => t.SetResult(r), 0);
            _globalBus.DialogProvider.Show(dialogViewModel);
            dialogViewModel.InitEditingName();
            var result = await t.Task;

            switch (result)
            {
                case RenameDialogViewModel.ResultRenamed resultRenamed:
                    // Names containing characters that the platform forbids in file names (for
                    // example a path separator) are rejected before any path is built.
                    if (resultRenamed.NewName.IndexOfAny(Path.GetInvalidFileNameChars()) >=0)
                    {
                        this.MainViewModel.GlobalBus.DialogProvider.Show(
                            new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.RenameErrorTitle,
                                Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.InvalidNameErrorDescription));

                        Debug.LogErrorFormat("{0} is invalid Name", resultRenamed.NewName);
                        return;
                    }

                    // The extension is always appended: directory "Models" with the name "Hero"
                    // gives "Models/Hero.vroid" on the current platform's separator.
                    var newPath = Path.Combine(
                        saveDirectory,
                        resultRenamed.NewName + ".vroid");
                    var currentPath = _currentSelectItem.Path;

                    if (File.Exists(newPath))
                    {
                        this.MainViewModel.GlobalBus.DialogProvider.Show(
                            new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.RenameErrorTitle,
                                Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.SameNameErrorDescription));
                        Debug.LogErrorFormat("{0} is Exists", newPath);
                        return;
                    }

                    // Beta entries come from the beta folder rather than from the access history,
                    // so only regular entries have their history path changed. That change happens
                    // before the file is moved.
                    if (!this.IsBetaCurrentSelectItem)
                    {
                        ModelFileAccessHistory.ChangePath(currentPath, newPath);
                    }

                    try
                    {
                        File.Move(currentPath, newPath);
                    }
                    catch (Exception exception)
                    {
                        this.MainViewModel.GlobalBus.DialogProvider.Show(
                            new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.RenameErrorTitle,
                                Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.RenameErrorDescription));
                        Debug.LogError(exception);
                        return;
                    }

                    // The existing entry is updated in place, so its position in the list is kept.
                    _currentSelectItem.Rename(newPath, resultRenamed.NewName);
                    break;

                case RenameDialogViewModel.ResultCancelled _:
                    break;

                // Any result type other than renamed or cancelled is treated as impossible.
                default:
                    throw new System.InvalidOperationException();
            }
        }

        public void OnClickDuplicate()
        {
            if (_currentSelectItem == null)
            {
                throw new System.NullReferenceException("_currentSelectPath is null");
            }

            if (!File.Exists(_currentSelectItem.Path))
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorTitle, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorDescription));
                Debug.LogErrorFormat("{0} does not exist", _currentSelectItem.Path);
                return;
            }

            // The name is the current name plus the localized copy label. CreateUniquePath then
            // adds a counter if that file already exists, and the final name is read back from the
            // chosen path, such as "Hero copy(2)".
            var duplicatedModelName = _currentSelectItem.Name + Dictionary["CopyLabel"];
            var withoutUniqueFileNamePath = Path.Combine(Path.GetDirectoryName(_currentSelectItem.Path), duplicatedModelName + ".vroid");
            var uniqueFileNamePath = CreateUniquePath(withoutUniqueFileNamePath);
            duplicatedModelName = Path.GetFileNameWithoutExtension(uniqueFileNamePath);

            var item = new ModelSelectItemViewModel(this.Resources);
            // Shares the original's sprite instead of loading the thumbnail again.
            item.Image = _currentSelectItem.Image;
            item.Name = duplicatedModelName;
            item.Path = uniqueFileNamePath;
            item.HasMenu = true;
            // Duplicates always open with dontSetPath false, even when the original was a beta
            // entry.
            item.OnClickItem += () =>
            {
                if (_disposed)
                {
                    return;
                }
                Open(item.Path, false);
            };
            item.OnClickMenuButton += OnClickModelMenuButton;

            if (IsBetaCurrentSelectItem)
            {
                DuplicateOldModel(item);
            }
            else
            {
                DuplicateModel(item);
            }
        }

        /// <summary>
        /// Inserts the new entry at the selected item's index, which pushes the original down one
        /// place. The history insert uses index minus one because list index 0 is the create-new
        /// button. For example, an original at list index 3 puts the copy at 3 and at history index
        /// 2.
        /// </summary>
        private void DuplicateModel(ModelSelectItemViewModel item)
        {
            if (_currentSelectItem == null || item == null)
            {
                throw new System.NullReferenceException();
            }
            var currentIndex = ModelItemDataSources.IndexOf(_currentSelectItem);
            ModelItemDataSources.Insert(currentIndex, item);

            // Only IOException is caught and turned into the duplication error dialog. Other
            // exceptions from the copy propagate to the caller.
            try
            {
                File.Copy(_currentSelectItem.Path, item.Path);
            }
            catch (IOException)
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.DuplicationErrorTitle, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.DuplicationErrorDescription));
                Debug.LogErrorFormat("{0} is Invalid Path", item.Path);
                return;
            }

            ModelFileAccessHistory.Insert(currentIndex -1, item.Path);

            // The cap ignores the button. With a count of 22 (21 models), the last entry is
            // dropped, leaving 21 items, or 20 models.
            if (ModelItemDataSources.Count - 1 > 20)
            {
                ModelItemDataSources.RemoveAt(ModelItemDataSources.Count - 1);
            }

            OnPropertyChanged(nameof(ModelItemDataSources));
        }

        /// <summary>
        /// Same placement as DuplicateModel, but inside the beta list, with no history record and
        /// no size cap.
        /// </summary>
        private void DuplicateOldModel(ModelSelectItemViewModel item)
        {
            if (_currentSelectItem == null || item == null)
            {
                throw new System.NullReferenceException();
            }
            var currentIndex = OldModelItemDataSources.IndexOf(_currentSelectItem);
            OldModelItemDataSources.Insert(currentIndex, item);

            try
            {
                File.Copy(_currentSelectItem.Path, item.Path);
            }
            catch (IOException)
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.DuplicationErrorTitle, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.DuplicationErrorDescription));
                Debug.LogErrorFormat("{0} is Invalid Path", item.Path);
                return;
            }

            OnPropertyChanged(nameof(OldModelItemDataSources));
        }

        /// <summary>
        /// Returns the path unchanged when it is free. Otherwise it tries name(2), name(3) and so
        /// on until a free one is found. If "A.vroid" and "A(2).vroid" both exist, the result is
        /// "A(3).vroid".
        /// </summary>
        private string CreateUniquePath(string path)
        {
            var suffix = 2;
            var uniquePath = path;

            var extension = Path.GetExtension(path);

            var rawPath = Path.GetFileNameWithoutExtension(path);
            // Rebuilt as directory plus base name, so the counter goes before the extension
            // instead of after it.
            path = Path.Combine(Path.GetDirectoryName(path), rawPath);

            while (File.Exists(uniquePath))
            {
                uniquePath =$"{path}({suffix++}){extension}";
            }

            return uniquePath;
        }

        /// <summary>
        /// Drops the entry from the history and from the recent list only. The file on disk is left
        /// untouched.
        /// </summary>
        public void OnClickRemove()
        {
            if (_currentSelectItem == null)
            {
                throw new System.NullReferenceException("_currentSelectPath is null");
            }

            ModelFileAccessHistory.Remove(_currentSelectItem.Path);
            ModelItemDataSources.Remove(_currentSelectItem);
            OnPropertyChanged(nameof(ModelItemDataSources));
        }

        /// <summary>
        /// A single filter that restricts the file dialog to .vroid files, under a localized label.
        /// </summary>
        private static FileDialogUtil.ExtensionFilter[] GetVRoidExtensionFilters()
        {
            return new[]
            {
                new FileDialogUtil.ExtensionFilter(Translator.Translate("Common.FileType.VRoid"), new[] { "vroid" })
            };
        }

        /// <summary>
        /// Checks the file still exists, then hands its containing directory to the operating
        /// system, which opens it in the default file browser.
        /// </summary>
        public void OnClickOpenModelFolder()
        {
            if (_currentSelectItem == null)
            {
                throw new System.NullReferenceException("_currentSelectPath is null");
            }
            if (!File.Exists(_currentSelectItem.Path))
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new ErrorDialogViewModel(this.Resources, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorTitle, Messages.Current.V1.Studio.StartScreen.ViewModel.ErrorDialog.OpenErrorDescription));
                Debug.LogErrorFormat("{0} does not exist", _currentSelectItem.Path);
                return;
            }
            System.Diagnostics.Process.Start(Path.GetDirectoryName(_currentSelectItem.Path));
        }

        /// <summary>
        /// Switches to model selection and notifies both mode flags. The agreement preference is
        /// saved only when it actually changes.
        /// </summary>
        public void Login()
        {
            _startScreenMode = StartScreenMode.ModelSelection;
            OnPropertyChanged(nameof(IsLoginMode));
            OnPropertyChanged(nameof(IsModelSelectionMode));

            var editorOptionManager = EditorOptionManager.Instance;
            if (editorOptionManager.EditorOption.Preference.allAgreementsAreAccepted != AllAgreementsAreAccepted.OK)
            {
                editorOptionManager.EditorOption.Preference.allAgreementsAreAccepted = AllAgreementsAreAccepted.OK;
                editorOptionManager.Save();
            }

            // The tutorial dialog appears once. The read flag is saved right after the dialog is
            // shown, so later start screens skip it.
            if (!editorOptionManager.EditorOption.Preference.tutorialIsRead)
            {
                this.MainViewModel.GlobalBus.DialogProvider.Show(new TutorialSelectDialog.ViewModel.TutorialSelectDialogViewModel(this.Resources, this.MainViewModel));
                editorOptionManager.EditorOption.Preference.tutorialIsRead = true;
                editorOptionManager.Save();
            }
        }

        public void ShowSettingDialog()
        {
            this.MainViewModel.GlobalBus.DialogProvider.Show(new SettingDialogViewModel(this.MainViewModel.Resources, this.MainViewModel.GlobalBus.Common3D));
        }

        /// <summary>
        /// Shows the agreements dialog. Its accept callback is Login, which persists the agreement
        /// and switches the mode.
        /// </summary>
        public void Start()
        {
            this.MainViewModel.GlobalBus.DialogProvider.Show(new AgreementsConfirmationDialogViewModel(this.Resources, Login));
        }
    }
}
