/*
 * Presents one editable image as a section whose children are its raster layers. On construction
 * it loads the layers and registers with the engine for transferable-content updates. Each update
 * for its own transferable id reloads the layers and may let the editor switch layers
 * automatically. Once the path is no longer valid, it clears or stops following updates. Adding
 * layers is handed to the editor's action handler.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.TextureEditor.Layer.ViewModel;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.Query.AdvancedEdit;

namespace MilaBex.Studio.TextureEditor.Texture.ViewModel
{
    public sealed class TextureViewModel : SectionViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly TextureEditor.ViewModel _textureEditor;

        public EditableImagePath Path { get; }
        public TexturePath[] ReferringTexturePaths { get; }
        private readonly ObservableCollection<RasterLayerViewModel> _layers;
        public ReadOnlyObservableCollection<RasterLayerViewModel> Layers { get; }


        /// <summary>
        /// Runs a synchronous engine query on every read; nothing is cached.
        /// </summary>
        public override bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(Path));

        /// <summary>
        /// Allocates a new empty array on each read; textures never have child sections.
        /// </summary>
        public override IReadOnlyCollection<SectionViewModelBase> ChildSections => new SectionViewModelBase[0];
        public override object Key => Path;

        /// <summary>
        /// Looked up on each read, so OnUpdateLanguage only needs to raise the notification.
        /// </summary>
        public string TranslatedDisplayName => MessagesMap.Current[_translationKey];
        private readonly string _translationKey;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public TextureViewModel(BindableResources resources, Engine.Model engine, TextureEditor.ViewModel textureEditor,
            EditableImagePath path,
            string translationKey, IEnumerable<TexturePath> referringTexturePaths) : base(resources)
        {
            _engine = engine;
            _textureEditor = textureEditor;
            Path = path;
            _translationKey = translationKey;
            _layers = new ObservableCollection<RasterLayerViewModel>();
            Layers = new ReadOnlyObservableCollection<RasterLayerViewModel>(_layers);
            ReferringTexturePaths = referringTexturePaths.ToArray();
            UpdateLayers();
            // Registered after the first UpdateLayers, so the layers are already loaded before any
            // update can arrive.
            _engine.AddTransferableContentUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type,
            CyveZo.Editing.ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates for other transferables are ignored.
            if (Path.TransferableId != transferableId)
                return;

            // After the path turns invalid, this instance unregisters itself and is never re-added
            // here, so its Layers keep their last state.
            if (!IsValid)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            UpdateLayers();

            // A null eventArgs still reloads layers but skips the automatic layer switch.
            if (eventArgs != null)
                _textureEditor.SwitchLayerAutomatically(eventArgs);
        }

        private void UpdateLayers()
        {
            if (!IsValid)
            {
                _layers.Clear();
            }
            else
            {
                var paths = _engine.Context.ExecuteSyncQuery(new GetEditableImageRasterLayersQuery(Path));
                // Reversed before reconciling: if the query returns layers A, B, C, Layers holds
                // C, B, A. Existing layer view models are kept where their Path still matches.
                _layers.Apply(paths.Reverse(), (vm, path) => Equals(vm.Path, path),
                    path => new RasterLayerViewModel(Resources, _engine, _textureEditor, this, path));
            }
        }

        public void AddNewEmptyLayer()
        {
            _textureEditor.actionHandler.AddNewEmptyLayer(Path);
        }

        public void LoadImageAsNewLayer()
        {
            _textureEditor.actionHandler.LoadImageAsNewLayer(Path);
        }
    }
}
