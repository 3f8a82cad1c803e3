/*
 * Presents one raster layer of an editable image to the UI. The layer parameters are not cached:
 * every read runs a synchronous engine query on Path, and a write runs a synchronous command only
 * when the value actually changes. Context-menu entries and the action methods forward Path to the
 * feature view model's action handler. The constructor subscribes to transferable-content updates.
 * A matching image update marks the thumbnail stale and raises property changes so bound views
 * query again. Once the path stops being valid, the listener unregisters itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.TextureEditor.Layer.Model;
using MilaBex.Studio.TextureEditor.Texture.ViewModel;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Protobuf.Specifics;
using TextureViewModel = MilaBex.Studio.TextureEditor.Texture.ViewModel.TextureViewModel;

namespace MilaBex.Studio.TextureEditor.Layer.ViewModel
{
    public sealed class RasterLayerViewModel : WidgetViewModelBase<TextureEditor.ViewModel>, ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly TextureViewModel _parent;

        /// <summary>
        /// Raising a change for the static CompositionModeItems makes bound lists read the items
        /// again after a language switch.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CompositionModeItems));
        }

        public TextureEditor.ViewModel TextureEditor { get; }
        public EditableImageRasterLayerPath Path { get; }
        public IEnumerable<TexturePath> ReferringTexturePaths => _parent.ReferringTexturePaths;

        /// <summary>
        /// The command carries the property name and a callback that sets only Opacity on the
        /// layer's parameter set; the lambda captures value.
        /// </summary>
        private static ModifyEditableImageLayerTreeParameterSetCommand CreateModifyOpacityCommand(EditableImageRasterLayerPath path, float value)
        {
            return new ModifyEditableImageLayerTreeParameterSetCommand(
                nameof(Opacity),
                path,
                p => { p.Opacity = value; });
        }

        private static ModifyEditableImageLayerTreeParameterSetCommand CreateModifyCompositionModeCommand(EditableImageRasterLayerPath path, CompositionMode value)
        {
            return new ModifyEditableImageLayerTreeParameterSetCommand(
                nameof(CompositionMode),
                path,
                p => { p.CompositionMode = value; });
        }

        /// <summary>
        /// Queries the engine on every read and returns the Name of the layer-tree parameter set as
        /// it is.
        /// </summary>
        public string TranslatedDisplayName =>
            _engine.Context.ExecuteSyncQuery(new GetEditableImageLayerTreeParameterSetQuery(Path)).Name;

        public float Opacity
        {
            get =>
                _engine.Context.ExecuteSyncQuery(new GetEditableImageLayerTreeParameterSetQuery(Path)).Opacity;
            set
            {
                // Mathf.Approximately allows a tiny tolerance, so writing 0.5000001 over 0.5
                // issues no command. A binding that writes back the same value therefore does
                // nothing. The comparison itself costs one query through the getter.
                if (!Mathf.Approximately(Opacity, value))
                {
                    _engine.Context.ExecuteSyncCommand(CreateModifyOpacityCommand(Path, value));
                }
            }
        }

        public CompositionMode CompositionMode
        {
            get =>
                _engine.Context.ExecuteSyncQuery(new GetEditableImageLayerTreeParameterSetQuery(Path)).CompositionMode;
            set
            {
                // Exact enum comparison; writing the current mode back issues no command.
                if (CompositionMode != value)
                {
                    _engine.Context.ExecuteSyncCommand(CreateModifyCompositionModeCommand(Path, value));
                }
            }
        }

        /// <summary>
        /// Array order is the order shown in the UI. It holds 26 entries: the named normal mode
        /// first, then raw enum values 2 through 26 in ascending order.
        /// </summary>
        public static CompositionModeItem[] CompositionModeItems { get; } = new CompositionModeItem[]
        {
            new CompositionModeItem(CompositionMode.CompositionNormal),
            new CompositionModeItem((CompositionMode)2),
            new CompositionModeItem((CompositionMode)3),
            new CompositionModeItem((CompositionMode)4),
            new CompositionModeItem((CompositionMode)5),
            new CompositionModeItem((CompositionMode)6),
            new CompositionModeItem((CompositionMode)7),
            new CompositionModeItem((CompositionMode)8),
            new CompositionModeItem((CompositionMode)9),
            new CompositionModeItem((CompositionMode)10),
            new CompositionModeItem((CompositionMode)11),
            new CompositionModeItem((CompositionMode)12),
            new CompositionModeItem((CompositionMode)13),
            new CompositionModeItem((CompositionMode)14),
            new CompositionModeItem((CompositionMode)15),
            new CompositionModeItem((CompositionMode)16),
            new CompositionModeItem((CompositionMode)17),
            new CompositionModeItem((CompositionMode)18),
            new CompositionModeItem((CompositionMode)19),
            new CompositionModeItem((CompositionMode)20),
            new CompositionModeItem((CompositionMode)21),
            new CompositionModeItem((CompositionMode)22),
            new CompositionModeItem((CompositionMode)23),
            new CompositionModeItem((CompositionMode)24),
            new CompositionModeItem((CompositionMode)25),
            new CompositionModeItem((CompositionMode)26),
        };

        public bool Visibility => _engine.Context.ExecuteSyncQuery(new GetEditableImageLayerTreeParameterSetQuery(Path)).Visibility;

        /// <summary>
        /// Alpha lock comes from the raster-specific parameter set query, while the other
        /// properties read the layer-tree parameter set.
        /// </summary>
        public bool AlphaLocked => _engine.Context.ExecuteSyncQuery(new GetEditableImageRasterLayerParameterSetQuery(Path)).AlphaLocked;

        public IContextMenuProvider ContextMenuProvider => featureViewModel.GlobalBus.ContextMenuProvider;
        /// <summary>
        /// Builds a new list on every read, and its order is the menu order. Each lambda captures
        /// Path, so every action targets this layer.
        /// </summary>
        public IEnumerable<MenuItem> MenuItems
        {
            get
            {
                var list = new List<MenuItem>();
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ToggleLayerVisibility",
                    () => featureViewModel.actionHandler.ToggleLayerVisibility(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ToggleLayerAlphaLock",
                    () => featureViewModel.actionHandler.ToggleLayerAlphaLock(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.DuplicateLayer",
                    () => featureViewModel.actionHandler.DuplicateLayer(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.RemoveLayer",
                    () => featureViewModel.actionHandler.RemoveLayer(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ImportLayer",
                    () => featureViewModel.actionHandler.ImportLayer(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ExportLayer",
                    () => featureViewModel.actionHandler.ExportLayer(Path)));
                // FirstOrDefault yields null when no texture refers to this layer, and then the
                // ExportGuide item is left out. The item also needs the handler to report the
                // first referring texture as exportable.
                var referringTexturePath = _parent.ReferringTexturePaths.FirstOrDefault();
                if (referringTexturePath != null && featureViewModel.actionHandler.IsGuideExportable(referringTexturePath))
                {
                    list.Add(new MenuItem(
                        "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ExportGuide",
                        () => featureViewModel.actionHandler.ExportGuide(referringTexturePath)));
                }
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.RenameLayer",
                    () => featureViewModel.actionHandler.RenameLayer(Path, View)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.MoveUpLayer",
                    () => featureViewModel.actionHandler.MoveUpLayer(Path)));
                list.Add(new MenuItem(
                    "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.MoveDownLayer",
                    () => featureViewModel.actionHandler.MoveDownLayer(Path)));

                return list;
            }
        }

        /// <summary>
        /// These methods invoke the same handler actions as the menu items, one per action, without
        /// the guide-export case.
        /// </summary>
        public void ToggleLayerVisibility() => featureViewModel.actionHandler.ToggleLayerVisibility(Path);

        public void ToggleLayerAlphaLock() => featureViewModel.actionHandler.ToggleLayerAlphaLock(Path);

        public void DuplicateLayer() => featureViewModel.actionHandler.DuplicateLayer(Path);

        public void RemoveLayer() => featureViewModel.actionHandler.RemoveLayer(Path);

        public void ImportLayer() => featureViewModel.actionHandler.ImportLayer(Path);

        public void ExportLayer() => featureViewModel.actionHandler.ExportLayer(Path);

        public void RenameLayer() => featureViewModel.actionHandler.RenameLayer(Path, View);

        public void MoveUpLayer() => featureViewModel.actionHandler.MoveUpLayer(Path);

        public void MoveDownLayer() => featureViewModel.actionHandler.MoveDownLayer(Path);

        public ThumbnailTextureSource ThumbnailTextureSource { get; }

        public interface IView
        {
            Task<string> EditName();
        }
        public IView View { get; set; }
        public bool IsValid => _engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(Path));

        public RasterLayerViewModel(
            BindableResources resources,
            Engine.Model engine,
            TextureEditor.ViewModel textureEditor,
            TextureViewModel parent,
            EditableImageRasterLayerPath path) :
            base(resources, textureEditor)
        {
            _engine = engine;
            TextureEditor = textureEditor;
            _parent = parent;
            Path = path;
            // Thumbnails are always requested at 64 × 64.
            ThumbnailTextureSource = new ThumbnailTextureSource(engine, path, new BitmapSize(64, 64));
            // The engine now keeps a reference to this view model. The only removal in this class
            // happens in OnTransferableContentUpdated, once the path is invalid.
            _engine.AddTransferableContentUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates for any other transferable are ignored.
            if (Path.EditableImagePath.TransferableId != transferableId)
            {
                return;
            }
            // Checked before the content type, so an update of any type on an invalid path
            // unregisters this listener and stops further work.
            if (!IsValid)
            {
                _engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }
            // Only image content updates refresh the layer's state.
            if(type.Match(TransferableContentType.Image))
            {
                // Null eventArgs counts as an update to every layer. Non-null args must be
                // EditableImageUpdatedEventArgs, and a null LayerTreePath also applies to all
                // layers. So args with this Path or a null path refresh, while args naming another
                // layer, or args of another type, return early.
                if (eventArgs != null)
                {
                    var args = eventArgs as EditableImageUpdatedEventArgs;
                    if (args == null || args.LayerTreePath != null && !args.LayerTreePath.Equals(Path))
                    {
                        return;
                    }
                }
                // Visibility and AlphaLocked have no setters, so these notifications are their
                // only change signal; each one makes bindings query the engine again.
                ThumbnailTextureSource.MarkNeedsUpdate();
                OnPropertyChanged(nameof(TranslatedDisplayName));
                OnPropertyChanged(nameof(Opacity));
                OnPropertyChanged(nameof(CompositionMode));
                OnPropertyChanged(nameof(Visibility));
                OnPropertyChanged(nameof(AlphaLocked));
            }
        }
    }
}
