using K = UnityEngine.KeyCode;
using M = MilaBex.UI.Shortcut.ModifierPattern;

namespace MilaBex.Studio.TextureEditorScreen
{
    /// <summary>
    /// Texture editing screen view model; keyboard shortcuts are forwarded to the TextureEditor
    /// view model, and exit can first offer to save custom items.
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        private readonly MilaBex.Studio.ModelPresetsSelector.MultiCustomItemSavingModel _multiCustomItemSaving;

        private readonly MilaBex.Studio.EditRootScreen.EditMode _editMode;

        private readonly float _linerLight;

        private readonly float _linerDark;

        public override MilaBex.UI.Shortcut.ShortcutHandler ShortcutHandler
        {
            get;
        }

        public MilaBex.Studio.TextureEditor.ViewModel TextureEditor
        {
            get;
        }

        public MilaBex.UI.ColorPaletteViewModel ColorPalette
        {
            get;
        }

        public ViewModel(
            MilaBex.UI.BindableResources resources,
            CurrentFileViewModel currentFile,
            GlobalBus globalBus,
            MilaBex.Studio.EditRootScreen.EditMode editMode,
            MilaBex.Studio.TextureEditor.BakingCategoryKey.IBakingCategoryKey bakingCategoryKey,
            MilaBex.Studio.ModelPresetsSelector.MultiCustomItemSavingModel multiCustomItemSaving,
            MilaBex.Studio.TextureEditor.Section.ViewModel.SectionViewModelBase.SectionArguments sectionArguments,
            System.Func<System.Collections.Generic.IEnumerable<MilaBex.Studio.TextureEditor.Category.ViewModel.ICategoryViewModel>, MilaBex.Studio.TextureEditor.Category.ViewModel.ICategoryViewModel> initialCategorySelector)
            : base(resources, currentFile, globalBus)
        {
            _editMode = editMode;
            _multiCustomItemSaving = multiCustomItemSaving;
            _linerLight = MilaBex.UI.Colors.Gray20.r;
            _linerDark = MilaBex.UI.Colors.Gray80.r;
            ColorPalette = globalBus.ColorPalette;
            var engine = currentFile.model.engine;
            TextureEditor = new MilaBex.Studio.TextureEditor.ViewModel(resources, globalBus,
                new MilaBex.Studio.TextureEditor.Model(engine), engine, currentFile.Engine,
                editMode, bakingCategoryKey, sectionArguments, initialCategorySelector);

            ShortcutHandler = new MilaBex.UI.Shortcut.ShortcutHandler(
                CreateBaseShortcutHandlerCameraRotate(globalBus.EditAvatarCameraPosition)
                    .Bind(new[] { Held(K.Semicolon), Held(K.Equals), Held(K.UpArrow), Held(K.KeypadPlus) }, ZoomIn)
                    .Bind(new[] { Held(K.Minus), Held(K.KeypadMinus) }, ZoomOut))
                .Bind(Keys((M.NoModifier, K.LeftBracket)), DecreaseBrushSize)
                .Bind(Keys((M.NoModifier, K.RightBracket)), IncreaseBrushSize)
                .Bind(Keys((M.ShiftStrict, K.LeftBracket)), DecreaseBrushOpacity)
                .Bind(Keys((M.ShiftStrict, K.RightBracket)), IncreaseBrushOpacity)
                .Bind(Keys((M.NoModifier, K.B)), SelectBrushTool)
                .Bind(Keys((M.NoModifier, K.E)), SelectEraserTool)
                .Bind(Keys((M.NoModifier, K.Delete)), DeleteSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.J)), DuplicateSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.H)), ToggleSelectedLayerVisibility)
                .Bind(Keys((M.NoModifier, K.F2)), RenameSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.L)), ToggleSelectedLayerAlphaLock)
                .Bind(Keys((M.CtrlStrict, K.I)), ImportSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.E)), ExportSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.UpArrow)), MoveUpSelectedLayer)
                .Bind(Keys((M.CtrlStrict, K.DownArrow)), MoveDownSelectedLayer)
                .Bind(Keys((M.NoModifier, K.F5)), ShowBrush)
                .Bind(Keys((M.NoModifier, K.F6)), ShowOption)
                .BindState(new MilaBex.UI.Shortcut.HotKey(M.AltLoose, K.LeftAlt), SetColorPickerOnByKeyboard);
        }

        private static MilaBex.UI.Shortcut.IShortcutTrigger Held(K key)
        {
            return new MilaBex.UI.Shortcut.HotKey(M.CtrlLoose, key);
        }

        private static MilaBex.UI.Shortcut.IShortcutTrigger[] Keys(params (M, K)[] keys)
        {
            return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(keys,
                key => (MilaBex.UI.Shortcut.IShortcutTrigger)new MilaBex.UI.Shortcut.HotKeyDown(key.Item1, key.Item2)));
        }

        public string Title
        {
            get
            {
                // Only the hair editor mode uses the material-mode title; every other edit mode
                // gets the texture-mode title.
                if (_editMode != MilaBex.Studio.EditRootScreen.EditMode.HairEditor)
                {
                    return MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditorScreenTransform.TextureMode.Title;
                }
                return MilaBex.UI.Messages.Messages.Current.GUI.AvatarEditor.TextureEditorScreenTransform.MaterialMode.Title;
            }
        }

        public UnityEngine.Color CanvasClearColor
        {
            get
            {
                return GetBackgroundColor();
            }
        }

        /// <summary>
        /// Light and Dark schemes use a gray with equal RGB from the matching liner field and full
        /// alpha; any other scheme falls back to Gray20.
        /// </summary>
        private UnityEngine.Color GetBackgroundColor()
        {
            switch (base.ColorSet.Scheme)
            {
                case MilaBex.UI.ColorScheme.Light:
                    return new UnityEngine.Color(_linerLight, _linerLight, _linerLight, 1f);
                case MilaBex.UI.ColorScheme.Dark:
                    return new UnityEngine.Color(_linerDark, _linerDark, _linerDark, 1f);
                default:
                    return MilaBex.UI.Colors.Gray20;
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Title reads the current message set, so bindings must be told to re-read it after a
            // language switch.
            base.OnPropertyChanged("Title");
        }

        /// <summary>
        /// Zooms the draw canvas when the pointer is over it, otherwise zooms the edit-mode view.
        /// </summary>
        private void ZoomIn()
        {
            if (this.TextureEditor.IsPointerInDrawCanvas)
            {
                this.TextureEditor.ShortcutZoomIn();
            }
            else
            {
                ZoomInEditMode();
            }
        }

        private void ZoomOut()
        {
            if (this.TextureEditor.IsPointerInDrawCanvas)
            {
                this.TextureEditor.ShortcutZoomOut();
            }
            else
            {
                ZoomOutEditMode();
            }
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            // Base activation runs before the editor enters its feature, and deactivation below
            // runs in reverse order, so the editor is set up inside the screen's active span.
            this.TextureEditor.OnEnterFeature();
        }

        public override void OnScreenDeactivate()
        {
            this.TextureEditor.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// async void: callers cannot await this, so onExit is the only way to learn that exit
        /// finished.
        /// </summary>
        public override async void Exit(bool popScreen = true, System.Action onExit = null)
        {
            if (_multiCustomItemSaving != null)
            {
                System.Collections.Generic.IReadOnlyDictionary<MilaBex.Studio.ModelPresetsSelector.CustomItemCategoryModel, MilaBex.Studio.ModelPresetsSelector.CustomItemSaveType> dictionary =
                await MilaBex.Studio.EditRootScreen.SaveAsCustomItemDialog.ViewModel.SaveAsCustomItemDialogViewModel.ConfirmSaveCustomItem(base.Resources, CurrentFile.Engine.Context, this.GlobalBus, _multiCustomItemSaving, MilaBex.UI.Messages.Messages.Current.V1.Studio.EditRootScreen.SaveAsCustomItemDialog.TitleQuitTextureEditor);
                // A null result means the save dialog was cancelled, so the screen stays open and
                // onExit is not invoked.
                if (dictionary == null)
                {
                    return;
                }
                System.Collections.Generic.Dictionary<MilaBex.Studio.ModelPresetsSelector.CustomItemCategoryModel, MilaBex.Studio.ModelPresetsSelector.CustomItemSaveResult> value = _multiCustomItemSaving.Save(dictionary, MilaBex.Studio.Saving.VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(CurrentFile.model.engine.VRoidFileMetaData), this.GlobalBus.CreateThumbnailProvider());
                // Save runs synchronously; the newly-saved notice is awaited before the screen is
                // popped.
                await MilaBex.Studio.EditRootScreen.NewlySavedCustomItemDialog.NewlySavedCustomItemDialogUtil.NotifyNewlySaved(base.Resources, this.GlobalBus, value);
            }
            // The pop and onExit also run when there is nothing to save.
            if (popScreen)
            {
                PopScreen();
            }
            onExit?.Invoke();
        }

        private void DecreaseBrushSize()
        {
            this.TextureEditor.ShortcutDecreaseBrushSize();
        }

        private void IncreaseBrushSize()
        {
            this.TextureEditor.ShortcutIncreaseBrushSize();
        }

        private void DecreaseBrushOpacity()
        {
            this.TextureEditor.ShortcutDecreaseBrushOpacity();
        }

        private void IncreaseBrushOpacity()
        {
            this.TextureEditor.ShortcutIncreaseBrushOpacity();
        }

        private void SelectBrushTool()
        {
            this.TextureEditor.CurrentTool = MilaBex.Studio.TextureEditor.Tool.Brush;
        }

        private void SelectEraserTool()
        {
            this.TextureEditor.CurrentTool = MilaBex.Studio.TextureEditor.Tool.Eraser;
        }

        private void SetColorPickerOnByKeyboard(bool value)
        {
            this.TextureEditor.IsColorPickerOnByKeyboard = value;
        }

        private void DeleteSelectedLayer()
        {
            this.TextureEditor.ShortcutDeleteSelectedLayer();
        }

        private void DuplicateSelectedLayer()
        {
            this.TextureEditor.ShortcutDuplicateSelectedLayer();
        }

        private void ToggleSelectedLayerVisibility()
        {
            this.TextureEditor.ShortcutToggleSelectedLayerVisibility();
        }

        private void RenameSelectedLayer()
        {
            this.TextureEditor.ShortcutRenameLayerSelectedLayer();
        }

        private void ToggleSelectedLayerAlphaLock()
        {
            this.TextureEditor.ShortcutToggleSelectedLayerAlphaLock();
        }

        private void ImportSelectedLayer()
        {
            this.TextureEditor.ShortcutImportSelectedLayer();
        }

        private void ExportSelectedLayer()
        {
            this.TextureEditor.ShortcutExportSelectedLayer();
        }

        private void MoveUpSelectedLayer()
        {
            this.TextureEditor.ShortcutMoveUpSelectedLayer();
        }

        private void MoveDownSelectedLayer()
        {
            this.TextureEditor.ShortcutMoveDownSelectedLayer();
        }

        private void ShowBrush()
        {
            this.TextureEditor.ShortcutShowBrush();
        }

        private void ShowOption()
        {
            this.TextureEditor.ShortcutShowOption();
        }
    }
}
