/*
 * Carries out the main window's file and history commands on the current file held by MainModel.
 * Open loads a file, replaces the current file, renews its view model and subscribes to the new
 * engine's history events. Any history change then marks the file unsaved, and saving clears that
 * flag. Each change of the flag, and each open or save-as, refreshes the window title from the
 * current path and flag.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Analytics;
using MilaBex.Studio.Analytics.Events;
using MilaBex.Studio.Component;
using MilaBex.Studio.Engine;
using MilaBex.Studio.Saving;
using MilaBex.Studio.StartScreen;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.Util;
using MilaBex.UI;
using MilaBex.UI.Messages;
using CyveZo.Common.Container;

namespace MilaBex.Studio
{
    public sealed class MainActionHandler : IHistoryStatusUpdatedEventListener
    {
        /// <summary>
        /// The setter returns early on an unchanged value, so the title is refreshed only when the
        /// flag actually flips.
        /// </summary>
        public bool IsUnSaved
        {
            get => _isUnsaved;
            set
            {
                if (_isUnsaved == value) return;
                _isUnsaved = value;
                UpdateWindowTitle();
            }
        }
        /// <summary>
        /// Null when no file is open, which makes Save, SaveAs, Undo and Redo return without
        /// acting.
        /// </summary>
        private Model Engine => _mainModel.currentFile?.engine;
        private bool _isUnsaved;

        private readonly BindableResources _resources;
        private readonly MainModel _mainModel;
        private readonly MainViewModel _mainViewModel;

        public MainActionHandler(BindableResources resources, MainModel mainModel, MainViewModel mainViewModel)
        {
            _resources = resources;
            _mainModel = mainModel;
            _mainViewModel = mainViewModel;
        }

        private static FileDialogUtil.ExtensionFilter[] GetVRoidExtensionFilters()
        {
            return new[]
            {
                new FileDialogUtil.ExtensionFilter(Messages.Current.Common.FileType.VRoid, new[] {"vroid"})
            };
        }

        internal async Task Open(string path, bool dontSetPath)
        {
            // 暫定対応として、古いvroidファイルからはmetadataを補完して生成する。
            var newestContainerV1File =
                ContainerUtil.Load<VRoidFileMetaData>(path, CyveZo.Common.Container.Settings.GetDefault(), VRoidFileMetaData.GetFallbackVRoidFileMetaDataCreator());
            // Model.Open reports through callbacks, so a TaskCompletionSource turns its success or
            // failure into a task. A failure is rethrown at the await below.
            var engineTcs = new TaskCompletionSource<Model>();
            Model.Open(_resources, newestContainerV1File.genericVRoidFile.V1,
                newestContainerV1File.metaData, _mainModel.assetStorage,
                eng => { engineTcs.SetResult(eng); },
                exception => { engineTcs.SetException(exception); });
            var newEngine = await engineTcs.Task;
            // With dontSetPath the new file gets a null path, so the next Save goes through the
            // SaveAs dialog instead of overwriting the source.
            _mainModel.currentFile = new CurrentFileModel(newEngine, dontSetPath ? null : path);
            _mainViewModel.RenewCurrentFileViewModel();
            // Must follow the assignment above, because SetListener subscribes whichever engine is
            // current.
            SetListener();
            UpdateWindowTitle();
        }

        internal async Task<bool> Save()
        {
            bool result = false;
            var engine = Engine;
            if (engine == null) return false;
            string path = _mainModel.currentFile?.path;
            // With no path yet, the user is asked for one through the dialog.
            if (path == null)
            {
                result = await SaveAs();
            }
            else
            {
                try
                {
                    engine.Save(path);
                    ModelFileAccessHistory.Add(path);
                    IsUnSaved = false;
                    result = true;
                }
                catch (Exception)
                {
                    // Any failure while saving or recording the path is swallowed and reported
                    // only as false. The unsaved flag stays set in that case.
                    result = false;
                }

                if (result) AnalyticsEvent.Custom(EventName.studio_model_saved_overwrite.ToString());
            }

            return result;
        }

        internal async Task<bool> SaveAs()
        {
            var engine = Engine;
            if (engine == null) return false;
            var currentFile = _mainModel.currentFile;
            if (currentFile == null) return false;
            string directory = null;
            string defaultFilename = "model";
            // The dialog starts beside the current file, using its name. A file with no path gets
            // no directory and the name "model".
            if (currentFile.path != null)
            {
                directory = Path.GetDirectoryName(currentFile.path);
                defaultFilename = Path.GetFileName(currentFile.path);
            }

            var savePath = await FileDialogUtil.SaveFilePanel(Messages.Current.GUI.AvatarEditor.EditorWindowViewModel.Save, directory, defaultFilename, GetVRoidExtensionFilters());
            if (savePath == null)
                return false;

            // Checked before saving, since the file always exists afterwards. The result picks
            // which analytics event is sent.
            bool isOverwrite = File.Exists(savePath);
            currentFile.path = savePath;
            engine.Save(savePath);
            ModelFileAccessHistory.Add(savePath);
            IsUnSaved = false;
            if (isOverwrite == true)
            {
                AnalyticsEvent.Custom(EventName.studio_model_saved_overwrite.ToString());
            }
            else
            {
                AnalyticsEvent.Custom(EventName.studio_model_saved.ToString());
            }

            // Needed even when IsUnSaved was already false, because the path may have changed and
            // the setter would not have refreshed the title.
            UpdateWindowTitle();
            return true;
        }

        internal void Quit()
        {
            Application.Quit();
        }

        /// <summary>
        /// This method is async void, so callers cannot await it. Failures are logged here instead
        /// of reaching them.
        /// </summary>
        internal async void Undo()
        {
            var engine = Engine;
            if (engine == null) return;
            if (!engine.Context.CanUndo)
            {
                Debug.LogWarning("CanUndo == false");
                return;
            }

            try
            {
                await engine.UndoAsync();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal async void Redo()
        {
            var engine = Engine;
            if (engine == null) return;
            if (!engine.Context.CanRedo)
            {
                Debug.LogWarning("CanRedo == false");
                return;
            }

            try
            {
                await engine.RedoAsync();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Asks where to write the converted file, defaulting to the input's file name, and returns
        /// null on cancel. Otherwise it converts the input bytes to a model file at that path,
        /// reporting progress, and returns the path.
        /// </summary>
        internal async Task<string> ImportBetaModel(string inputPath)
        {
            var outputPath = await FileDialogUtil.SaveFilePanel(Translator.Translate("GUI.AvatarEditor.EditorWindowViewModel.Save"),
                null, Path.GetFileName(inputPath),
                new[]
                {
                    new FileDialogUtil.ExtensionFilter(Translator.Translate("Common.FileType.VRoid"), new[] {"vroid"}),
                });
            if (outputPath == null)
                return null;
            await BetaModelUtil.ConvertToV1ModelFile(File.ReadAllBytes(inputPath), _mainModel.assetStorage, outputPath, _mainViewModel.GlobalBus.ProgressProvider);
            return outputPath;
        }

        internal void SetListener()
        {
            Engine?.AddHistoryStatusUpdatedEventListener(this);
        }

        /// <summary>
        /// Any history change, including an undo, marks the file unsaved.
        /// </summary>
        public void OnHistoryStatusUpdated()
        {
            IsUnSaved = true;
        }

        private void UpdateWindowTitle()
        {
            WindowTitleUtil.Update(_mainModel.currentFile?.path, IsUnSaved);
        }
    }
}
