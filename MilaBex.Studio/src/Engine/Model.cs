/*
 * Holds one editable model wrapped in an editing Context. Open (from a deserialized model) and
 * Create (from a preset) build the instance, set up the Context asynchronously, and pass the Model
 * to onSuccess only after the Context is stored and editing has begun. The hair and bone-group
 * setters change the shared BuildModifier and then mark the Context for update. The Model
 * registers as the Context's listener and forwards each relevant event to its own listener
 * collections. Skeleton data pushed by the updater component feeds thumbnail capture, and Save
 * writes the metadata, the serialized model and a JPEG thumbnail into a zip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.Studio.Component;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Container;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.ModelIR.Builder.Unity;
using CyveZo.Restorable;
using static CyveZo.TransferableGenerator.MigrationUtil;

using ISyncCommand = CyveZo.Editing.History.Command.ISyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model>;
using Color = UnityEngine.Color;
using MilaBex.Studio.Saving;
using Settings = CyveZo.Common.Container.Settings;
using TextureFormat = UnityEngine.TextureFormat;

namespace MilaBex.Studio.Engine
{
    /// <summary>
    /// セーブ対象となる編集後のモデル
    /// </summary>
    public sealed class Model : IEventListener
    {
        /// <summary>
        /// Name of the subfolder under Application.persistentDataPath that Save passes as its
        /// temporary directory.
        /// </summary>
        private const string VRoidFileTemporaryDirName = "vroid_file_temporary";

        /// <summary>
        /// Captured in the constructor so the finalizer can post context cleanup back to the
        /// creating thread instead of running it on the finalizer thread.
        /// </summary>
        private readonly SynchronizationContext _synchronizationContext;

        public Context Context => _context;
        public IBuildModifier BuildModifier => _buildModifier;
        public VRoidFileMetaData VRoidFileMetaData { get; }
        /// <summary>
        /// A new two-element array is built on every access.
        /// </summary>
        public IEnumerable<string> BoneIdsToObserve => new[] {"J_Bip_C_Head", "J_Adj_C_FaceTop"};
        /// <summary>
        /// Returns the field itself, not a copy. OnUpdateSkeleton replaces the field rather than
        /// mutating it, so a reference taken earlier keeps the older bone data.
        /// </summary>
        public IReadOnlyDictionary<string, TransformMatrix> Skeleton { get { return _skeleton;} }
        /// <summary>
        /// Null whenever the last skeleton update carried a humanoid map that was not a Dictionary,
        /// because OnUpdateSkeleton assigns it with an as-cast.
        /// </summary>
        public IReadOnlyDictionary<HumanBodyBones, TransformMatrix> HumanoidSkeleton { get { return _humanoidSkeleton;} }

        /// <summary>
        /// Empty until the first OnUpdateSkeleton call, so a thumbnail captured before then reads
        /// head matrices from an empty map.
        /// </summary>
        private Dictionary<string, TransformMatrix> _skeleton = new Dictionary<string, TransformMatrix>();
        private Dictionary<HumanBodyBones, TransformMatrix> _humanoidSkeleton = new Dictionary<HumanBodyBones, TransformMatrix>();

        /// <summary>
        /// The only model type either setup path passes on. It also matches one case of the switch
        /// in GetSharedRecipeIdAndDefaultTransferableGroupIds.
        /// </summary>
        private const string modelType = "N00";

        private readonly IAssetStorage _storage;

        /// <summary>
        /// Null until setup finishes: asynchronously through the callback in SetupContext, or
        /// synchronously in SetupDefaultContext. Editing, undo/redo and save methods dereference it
        /// without a check.
        /// </summary>
        private Context _context;
        /// <summary>
        /// Created once in the constructor and shared by all setters. It starts with attachment
        /// delegates disabled.
        /// </summary>
        private BuildModifier _buildModifier;

        /// <summary>
        /// Each listener kind has its own collection. The Context calls the IEventListener methods
        /// below, and those forward to the matching collection through ForEachSafe.
        /// </summary>
        private EventListenerCollection<ITransferableGroupListUpdatedEventListener>
            _transferableGroupListUpdatedEventListeners =
                new EventListenerCollection<ITransferableGroupListUpdatedEventListener>();

        private EventListenerCollection<ISkeletonUpdatedEventListener>
            _skeletonUpdatedEventListeners =
                new EventListenerCollection<ISkeletonUpdatedEventListener>();

        private EventListenerCollection<IModelUpdateCompleteEventListener>
            _modelUpdateCompleteEventListeners =
                new EventListenerCollection<IModelUpdateCompleteEventListener>();

        private EventListenerCollection<ITransferableContentUpdatedEventListener>
            _transferableContentUpdatedEventListeners =
                new EventListenerCollection<ITransferableContentUpdatedEventListener>();

        private EventListenerCollection<IHistoryStatusUpdatedEventListener>
            _historyStatusUpdatedEventListeners =
                new EventListenerCollection<IHistoryStatusUpdatedEventListener>();

        private EventListenerCollection<IBaseContentUpdatedEventListener>
            _baseContentUpdatedEventListeners =
                new EventListenerCollection<IBaseContentUpdatedEventListener>();

        private EventListenerCollection<IDrawContextUpdatedEventListener>
            _drawContextUpdatedEventListeners =
                new EventListenerCollection<IDrawContextUpdatedEventListener>();

        /// <summary>
        /// Builds the directory path and creates it if needed, so Save can pass a directory that is
        /// known to exist.
        /// </summary>
        internal static string EnsureAndGetVRoidFileTemporaryDirPath()
        {
            /* Application.temporaryCachePath は iPad OS でシステムから削除される可能性が
             * あるのでここには置かない。
             * なお Application.persistentDataPath は各プロダクトで使用されています */
            string dirPath = PortablePath.Combine(Application.persistentDataPath, VRoidFileTemporaryDirName);
            // CreateDirectory does nothing when the directory already exists, so calling this on
            // every save is harmless.
            Directory.CreateDirectory(dirPath);

            return dirPath;
        }

        /// <summary>
        /// The constructor throws on a thread without a SynchronizationContext, before any setup
        /// runs. Otherwise onSuccess fires only after the deserialized Context is stored and
        /// editing has begun, and setup failures go to onError.
        /// </summary>
        public static void Open(MilaBex.UI.BindableResources resources, CyveZo.Common.SpecificTypes.Model v1Model,
            VRoidFileMetaData vroidFileMetaData, IAssetStorage storage,
            Action<Model> onSuccess, Action<Exception> onError)
        {
            var model = new Model(resources, storage, vroidFileMetaData);
            model.SetupContext(v1Model, () =>
            {
                onSuccess.Invoke(model);
            }, onError);
        }

        /// <summary>
        /// presetPattern selects which transferable groups beyond the "Default" ones are loaded.
        /// modelVariantType configures blend-shape synthesis. onSuccess runs after every default
        /// group has loaded and the history has been cleared.
        /// </summary>
        public static void Create(MilaBex.UI.BindableResources resources, IAssetStorage storage,
            VRoidFileMetaData vroidFileMetaData, string presetPattern, string modelVariantType,
            Action<Model> onSuccess, Action<Exception> onError)
        {
            var model = new Model(resources, storage, vroidFileMetaData);
            model.SetupDefaultContext(presetPattern, modelVariantType, () =>
            {
                onSuccess.Invoke(model);
            }, onError);
        }

        /// <summary>
        /// Selection and override-colour changes call MarkNeedsUpdate with false as the first
        /// argument. The bone-group and attachment toggles further down pass true.
        /// </summary>
        public void SetSelectedHairs(IEnumerable<IHairStrandPath> hairStrandPaths)
        {
            _buildModifier.SetSelectedHairs(hairStrandPaths);
            _context.MarkNeedsUpdate(false, false);
        }

        public void ClearSelectedHairs()
        {
            _buildModifier.ClearSelectedHairs();
            _context.MarkNeedsUpdate(false, false);
        }

        public void SetBoneGroupOverrideColor(IHairStrandPath hairStrandPath, Color color)
        {
            _buildModifier.SetBoneGroupOverrideColor(hairStrandPath, color);
            _context.MarkNeedsUpdate(false, false);
        }

        public void UnsetBoneGroupOverrideColor(IHairStrandPath hairStrandPath)
        {
            _buildModifier.UnsetBoneGroupOverrideColor(hairStrandPath);
            _context.MarkNeedsUpdate(false, false);
        }

        public void ClearBoneGroupOverrideColor()
        {
            _buildModifier.ClearBoneGroupOverrideColor();
            _context.MarkNeedsUpdate(false, false);
        }

        /// <summary>
        /// Bone-group and attachment toggles mark the Context with true as the first argument,
        /// unlike the selection and colour setters above.
        /// </summary>
        public void SetDisableAllHairBoneGroups(bool disabled)
        {
            _buildModifier.SetDisableAllHairBoneGroups(disabled);
            _context.MarkNeedsUpdate(true, false);
        }

        public void SetDisableAttachmentDelegates(bool disabled)
        {
            _buildModifier.SetDisableAllAttachmentDelegates(disabled);
            _context.MarkNeedsUpdate(true, false);
        }

        public void SetHairBoneGroupToDisable(HairBoneGroupPath hairBoneGroupPath)
        {
            _buildModifier.SetHairBoneGroupToDisable(hairBoneGroupPath);
            _context.MarkNeedsUpdate(true, false);
        }

        public void UnsetHairBoneGroupToDisable(HairBoneGroupPath hairBoneGroupPath)
        {
            _buildModifier.UnsetHairBoneGroupToDisable(hairBoneGroupPath);
            _context.MarkNeedsUpdate(true, false);
        }

        public void ClearHairBoneGroupsToDisable()
        {
            _buildModifier.ClearHairBoneGroupsToDisable();
            _context.MarkNeedsUpdate(true, false);
        }

        /// <summary>
        /// Private, so instances come only from Open or Create. Registering the quit handler with a
        /// WeakReference, from a static method, keeps the handler from holding this Model alive.
        /// </summary>
        private Model(MilaBex.UI.BindableResources resources, IAssetStorage storage,
            VRoidFileMetaData vroidFileMetaData)
        {
            _synchronizationContext = SynchronizationContext.Current;
            if (_synchronizationContext == null)
            {
                // Thrown on threads without a SynchronizationContext, for example a plain worker
                // thread, because the finalizer depends on having one to post to.
                throw new InvalidOperationException("SynchronizationContext.Current is null");
            }

            _storage = storage;
            _buildModifier = new BuildModifier(resources);
            // Attachment delegates are disabled before any Context exists.
            // SetDisableAttachmentDelegates can turn them back on later.
            _buildModifier.SetDisableAllAttachmentDelegates(true);

            // The Model keeps the result of Clone and stamps the running application's version on
            // it as the update version.
            VRoidFileMetaData = vroidFileMetaData.Clone();
            VRoidFileMetaData.UpdateVRoidVersion = AppVersion.CreateWithString(UnityEngine.Application.version);

            RegisterCleanupOnQuitting(new WeakReference<Model>(this));
        }

        /// <summary>
        /// Restoration, asset-update and transferable-update infos are all built over the same
        /// storage catalog. The pass-through lambda hands the deserialized model on unchanged. The
        /// success callback finishes setup before onSuccess runs.
        /// </summary>
        private void SetupContext(CyveZo.Common.SpecificTypes.Model v1Model, Action onSuccess, Action<Exception> onError)
        {
            var restorationInfo = new RestorationInfo(_storage, new AsyncResourceRequestOption());
            var assetUpdateInfo = new AssetUpdateInfo(_storage.AssetCatalog);
            var transferableUpdateInfo = new TransferableUpdateInfo(_storage.AssetCatalog);

            CyveZo.Editing.Context.CreateWithDeserializedAsync(
                restorationInfo,
                assetUpdateInfo,
                transferableUpdateInfo,
                v1Model,
                modelType,
                (model, onSuccessInner, onErrorInner) => { onSuccessInner(model); },
                new StorageMigrator(),
                context =>
                {
                    // The Context only becomes usable here, inside the callback. Any call that
                    // touches _context before onSuccess would hit null.
                    _context = context;
                    // Blend-shape parameters are set up from their current type here. The preset
                    // path sets them up from modelVariantType instead.
                    _context.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.SetupWithCurrentType();
                    // Registering before BeginEditing means any event the Context raises from
                    // BeginEditing onward already reaches this Model.
                    _context.AddEventListener(this);
                    _context.BeginEditing();

                    onSuccess();
                }, onError
            );
        }

        /// <summary>
        /// Unlike SetupContext, the Context is created synchronously. The hair material is created
        /// next, and only the transferable-group loading is asynchronous.
        /// </summary>
        private void SetupDefaultContext(string presetPattern, string modelVariantType, Action onSuccess,
            Action<Exception> onError)
        {
            var restorationInfo = new RestorationInfo(_storage, new AsyncResourceRequestOption());
            var assetUpdateInfo = new AssetUpdateInfo(_storage.AssetCatalog);
            string sharedRecipeId;
            string[] defaultTransferableGroupIds;
            // Throws InvalidOperationException for an unsupported model type. The constant passed
            // here matches a case, so this path returns normally.
            GetSharedRecipeIdAndDefaultTransferableGroupIds(_storage, modelType, presetPattern, out sharedRecipeId, out defaultTransferableGroupIds);

            _context = Context.CreateWithSharedRecipeId(restorationInfo, assetUpdateInfo, sharedRecipeId, modelType,
                new StorageMigrator());
            _context.ActiveModel.BaseCollection.Global.BlendShapeSynthesisParameters.Setup(modelVariantType);
            _context.AddEventListener(this);
            _context.BeginEditing();

            DefaultHairMaterialParameters.HairMaterialTemplateBody.CreateHairMaterial(
                new RestorationInfo(_storage, new AsyncResourceRequestOption()),
                _context.ActiveModel.BaseCollection,
                DefaultHairMaterialParameters.OverlayColor,
                DefaultHairMaterialParameters.EmissionColor,
                DefaultHairMaterialParameters.MaterialName);

            // Group ids are handed one at a time to LoadAndReplaceTransferableGroup. The
            // completion callback clears history before reporting success, and onError fills both
            // error slots.
            defaultTransferableGroupIds
                .ExecuteSequentiallyAsync((transferableGroupId, onSuccessInner, onErrorInner) =>
                {
                    _context.LoadAndReplaceTransferableGroup(transferableGroupId, onSuccessInner, onErrorInner, false);
                }, () =>
                {
                    _context.ClearHistory(false);
                    onSuccess();
                }, onError, onError);
        }

        /// <summary>
        /// Picks the shared recipe and the default transferable groups for a model type. Example:
        /// with modelType "N00" and presetPattern "P1", "N00_Default_Body" and "N00_P1_Hair" are
        /// selected, while "F00_Default_Body" and "N00_P2_Hair" are not. Contains is an ordinal,
        /// case-sensitive match.
        /// </summary>
        private static void GetSharedRecipeIdAndDefaultTransferableGroupIds(
            IAssetStorage storage,
            string modelType,
            string presetPattern,
            out string sharedRecipeId,
            out string[] defaultTransferableGroupIds)
        {
            switch (modelType)
            {
                case "F00":
                case "M00":
                // The three supported types share one body. For "N00" the recipe looked up is
                // "Recipes/N00_000.sharedrecipe".
                case Model.modelType:
                {
                    sharedRecipeId = storage.AssetCatalog.GetAssetByName("Recipes/" + modelType + "_000.sharedrecipe").id;
                    var groupEntries = storage.AssetCatalog.TransferableGroupEntries;
                    // The filter runs lazily and is evaluated by ToArray below. A null
                    // presetPattern throws only for an entry that contains the model type but not
                    // "Default", because && and || short-circuit.
                    var defaultGroupEntries = groupEntries.Where((entry) => entry.resourceName.Contains(modelType) && (entry.resourceName.Contains("Default") || entry.resourceName.Contains(presetPattern)));
                    var defaultGroupIds = defaultGroupEntries.Select((entry) => entry.id);
                    defaultTransferableGroupIds = defaultGroupIds.ToArray();
                    return;
                }
            }

            // Reached only when modelType matches none of the three cases.
            throw new InvalidOperationException();
        }

        #region ユーザへの変更の伝達

        /// <summary>
        /// Add/Remove pairs for each listener collection. Removing a listener that was never added
        /// goes straight to the collection's Remove.
        /// </summary>
        internal void AddTransferableGroupListUpdatedEventListener(ITransferableGroupListUpdatedEventListener eventListener)
        {
            _transferableGroupListUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveTransferableGroupListUpdatedEventListener(ITransferableGroupListUpdatedEventListener eventListener)
        {
            _transferableGroupListUpdatedEventListeners.Remove(eventListener);
        }

        internal void AddSkeletonUpdatedEventListener(ISkeletonUpdatedEventListener eventListener)
        {
            _skeletonUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveSkeletonUpdatedEventListener(ISkeletonUpdatedEventListener eventListener)
        {
            _skeletonUpdatedEventListeners.Remove(eventListener);
        }

        internal void AddModelUpdateCompleteEventListener(IModelUpdateCompleteEventListener eventListener)
        {
            _modelUpdateCompleteEventListeners.Add(eventListener);
        }

        internal void RemoveModelUpdateCompleteEventListener(IModelUpdateCompleteEventListener eventListener)
        {
            _modelUpdateCompleteEventListeners.Remove(eventListener);
        }

        internal void AddTransferableContentUpdatedEventListener(ITransferableContentUpdatedEventListener eventListener)
        {
            _transferableContentUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveTransferableContentUpdatedEventListener(ITransferableContentUpdatedEventListener eventListener)
        {
            _transferableContentUpdatedEventListeners.Remove(eventListener);
        }

        internal void AddHistoryStatusUpdatedEventListener(IHistoryStatusUpdatedEventListener eventListener)
        {
            _historyStatusUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveHistoryStatusUpdatedEventListener(IHistoryStatusUpdatedEventListener eventListener)
        {
            _historyStatusUpdatedEventListeners.Remove(eventListener);
        }

        internal void AddBaseContentUpdatedEventListener(IBaseContentUpdatedEventListener eventListener)
        {
            _baseContentUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveBaseContentUpdatedEventListener(IBaseContentUpdatedEventListener eventListener)
        {
            _baseContentUpdatedEventListeners.Remove(eventListener);
        }

        internal void AddDrawContextUpdatedEventListener(IDrawContextUpdatedEventListener eventListener)
        {
            _drawContextUpdatedEventListeners.Add(eventListener);
        }

        internal void RemoveDrawContextUpdatedEventListener(IDrawContextUpdatedEventListener eventListener)
        {
            _drawContextUpdatedEventListeners.Remove(eventListener);
        }

        #endregion

        public bool Disposed => false;

        /// <summary>
        /// This Context notification is not forwarded; the same holds for every method below whose
        /// body is empty.
        /// </summary>
        public void OnCommandExecutionStatusUpdated(Context sender)
        {
            // do nothing
        }

        public void OnEditingModelModificationStatusUpdated(Context sender)
        {
            // do nothing
        }

        /// <summary>
        /// The sending Context is dropped, and listeners receive a parameterless call.
        /// </summary>
        public void OnHistoryStatusUpdated(Context sender)
        {
            _historyStatusUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnHistoryStatusUpdated();
            });
        }

        public void OnPickingModelModificationStatusUpdated(Context sender)
        {
            // do nothing
        }

        public void OnTransferableGroupListUpdated(Context sender)
        {
            _transferableGroupListUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnTransferableGroupListUpdated();
            });
        }

        public void OnTransferableGroupParameterUpdated(Context sender, string transferableGroupId)
        {
            // do nothing
        }

        /// <summary>
        /// The transferable id, content type and event args reach listeners unchanged.
        /// </summary>
        public void OnTransferableContentUpdated(Context sender, string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            _transferableContentUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnTransferableContentUpdated(transferableId, type, eventArgs);
            });
        }

        /// <summary>
        /// Unlike the history and group-list events, the Context itself is passed on to listeners.
        /// </summary>
        public void OnBaseContentUpdated(Context context)
        {
            _baseContentUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnBaseContentUpdated(context);
            });
        }

        public void OnDrawContextUpdated(Context context)
        {
            _drawContextUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnDrawContextUpdated(context);
            });
        }

        #region From CyveZoModelUpdater

        /// <summary>
        /// Skeleton is replaced by a fresh Dictionary built with ToDictionary, so later changes to
        /// the updater's collection do not leak in. Listeners are notified before _humanoidSkeleton
        /// is assigned, so during those callbacks HumanoidSkeleton and GetHumanBodyBones still
        /// return the previous value.
        /// </summary>
        internal void OnUpdateSkeleton(Component.CyveZoModelUpdater.SkeletonUpdateEventArgs args)
        {
            _skeleton = args.Skeleton.ToDictionary(pair => pair.Key, pair => pair.Value);
            _skeletonUpdatedEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnSkeletonUpdated(_skeleton);
            });
            // The as-cast yields null when the updater supplies some other IDictionary
            // implementation.
            _humanoidSkeleton = args.HumanoidSkeleton as Dictionary<HumanBodyBones, TransformMatrix>;
        }

        internal void OnModelUpdateComplete(Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs args)
        {
            _modelUpdateCompleteEventListeners.ForEachSafe(eventListener =>
            {
                eventListener.OnModelUpdateComplete(args);
            });
        }

        /// <summary>
        /// Returns the same mutable instance exposed read-only through HumanoidSkeleton, so changes
        /// made through it show up there too.
        /// </summary>
        internal Dictionary<HumanBodyBones, TransformMatrix> GetHumanBodyBones()
        {
            return _humanoidSkeleton;
        }

        #endregion

        #region From InitialSelectClothingsScreenController.ClothingContentProvider

        /// <summary>
        /// Lists every transferable group entry in the catalog except those whose resource name
        /// contains "dummy" (case-sensitive), as templates of type, resource name and id.
        /// </summary>
        internal TransferableGroupTemplate[] GetClothingTransferableGroupTemplates()
        {
            return _storage.AssetCatalog.TransferableGroupEntries
                .Where(e => !e.resourceName.Contains("dummy"))
                .Select(e => new TransferableGroupTemplate(e.transferableGroupType, e.resourceName, e.id))
                .ToArray();
        }

        #endregion

        #region From InitialSelectAccessoriesScreenController.AccessoryContentProvider

        /// <summary>
        /// Applies the same "dummy" filter and the same projection to every catalog entry.
        /// </summary>
        internal TransferableGroupTemplate[] GetAccessoryTransferableGroupTemplates()
        {
            return _storage.AssetCatalog.TransferableGroupEntries
                .Where(e => !e.resourceName.Contains("dummy"))
                .Select(e => new TransferableGroupTemplate(e.transferableGroupType, e.resourceName, e.id))
                .ToArray();
        }

        #endregion

        /// <summary>
        /// Nothing is awaited, so the whole body runs synchronously on the caller's thread. Any
        /// exception, including file-read errors, arrives through the returned Task rather than at
        /// the call.
        /// </summary>
        internal async Task ImportHairPreset(string path)
        {
            var data = File.ReadAllBytes(path);

            CyveZo.Common.TransferableTypes.Transferable transferable;
            try
            {
                transferable = data.ConvertBytesToTransferable<CyveZo.Common.TransferableTypes.Transferable, CyveZo.Protobuf.Transferables.Transferable>();
            }
            catch (Exception e)
            {
                // The parse failure is kept as the InnerException.
                throw new Exception("Error in parsing bytes to transferable", e);
            }

            // Exact, case-sensitive comparison. Any other type id rejects the file before the
            // Context is touched.
            if (transferable.TypeId != "TransferableType.Common.VRoidStudio.Hair")
            {
                throw new Exception($"Transferable is not a hair transferable");
            }

            // The replacement goes through the Context's synchronous command path rather than
            // changing the model directly.
            Context.ExecuteSyncCommand(new ReplaceTransferableCommand(transferable));
        }

        /// <summary>
        /// Adapts the Context's callback-style undo to a Task that completes with true or faults
        /// with the reported exception.
        /// </summary>
        public Task UndoAsync()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            _context.UndoAsync(() =>
            {
                taskCompletionSource.SetResult(true);
            }, exception =>
            {
                taskCompletionSource.SetException(exception);
            });
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Same adaptation as UndoAsync, for redo.
        /// </summary>
        public Task RedoAsync()
        {
            var taskCompletionSource = new TaskCompletionSource<bool>();
            _context.RedoAsync(() =>
            {
                taskCompletionSource.SetResult(true);
            }, exception =>
            {
                taskCompletionSource.SetException(exception);
            });
            return taskCompletionSource.Task;
        }

        /// <summary>
        /// The model bytes are serialized before the zip callback runs. The thumbnail is captured
        /// inside it, and a failed capture hands null on as the thumbnail.
        /// </summary>
        internal void Save(string path)
        {
            var bytes = _context.SerializeActive();

            SafeFileSaveUtil.SafeFileSaveZip(path, (zipArchive, _1, _2) =>
            {
                ContainerUtil.Store(zipArchive,
                    new V1VRoidFileContents<VRoidFileMetaData>(
                        VRoidFileMetaData,
                        bytes,
                        CaptureThumbnail()),
                    Settings.GetDefault());
            }, true, null, EnsureAndGetVRoidFileTemporaryDirPath());
        }

        /// <summary>
        /// Static, and it captures only the weak reference, so the quitting handler never keeps a
        /// Model alive. Each constructed Model adds one handler, and a handler whose Model is gone
        /// returns immediately.
        /// </summary>
        private static void RegisterCleanupOnQuitting(WeakReference<Model> weakSelf)
        {
            UnityEngine.Application.quitting += () =>
            {
                Model self;
                if (!weakSelf.TryGetTarget(out self))
                {
                    return;
                }
                // A Model whose setup never completed has no Context to clean up.
                if (self._context != null)
                {
                    CleanupContext(self._context);
                }
            };
        }

        /// <summary>
        /// Posts Cleanup with the current Context as state, so the cleanup runs later on the
        /// captured synchronization context rather than inside the finalizer.
        /// </summary>
        ~Model()
        {
            _synchronizationContext.Post(Cleanup, _context);
        }

        /// <summary>
        /// The state is null when setup never assigned a Context, and then nothing happens.
        /// </summary>
        private static void Cleanup(object o)
        {
            var context = (Context) o;
            if (context != null)
            {
                CleanupContext(context);
            }
        }

        /// <summary>
        /// Pending history is flushed before the history is cleared, then the draw target is
        /// cleared.
        /// </summary>
        private static void CleanupContext(Context context)
        {
            context.FlushPendingHistory(true);
            context.ClearHistory(true);
            context.DrawContext.ClearTarget();
        }

        /// <summary>
        /// Only the translations of the head and head-centre matrices from Skeleton are used. A
        /// square orthographic camera renders the Default layer into a temporary texture, whose
        /// pixels are read back and encoded as JPEG. Any failure is logged and yields null.
        /// </summary>
        private EncodedThumbnail CaptureThumbnail()
        {
            const int width = 1024;
            const int height = 1024;
            Matrix4x4 headTransformMatrix = HairBaseTransformUtil.GetHeadBone(Skeleton);
            Matrix4x4 headCenterTransformMatrix = HairBaseTransformUtil.GetHeadCenterLocalToWorldLegacy(Skeleton);

            Vector3 skeletonJ_bip_c_head_position = default(Vector3);
            Vector3 skeletonJ_adj_c_faceTop_position = default(Vector3);
            // Rotation and scale outputs are discarded, and the same two locals serve both
            // decompositions.
            Quaternion skeletonRotationNotUsed = default(Quaternion);
            Vector3 skeletonScaleNotUsed = default(Vector3);
            MatrixUtil.DecomposeTRS(headTransformMatrix, out skeletonJ_bip_c_head_position, out skeletonRotationNotUsed, out skeletonScaleNotUsed);
            MatrixUtil.DecomposeTRS(headCenterTransformMatrix, out skeletonJ_adj_c_faceTop_position, out skeletonRotationNotUsed, out skeletonScaleNotUsed);

            Texture2D texture2D = null;
            GameObject temporaryModelThumbnailCamera = null;
            RenderTexture temporaryRenderTexture = null;
            // Saved because ReadPixels requires changing RenderTexture.active. The finally block
            // restores it on both success and failure.
            RenderTexture currentActiveRenderTexture = RenderTexture.active;
            try
            {
                texture2D = new Texture2D(
                    width, height,
                    TextureFormat.ARGB32,
                    mipChain: false);

                temporaryModelThumbnailCamera = new GameObject("TemporaryModelThumbnailCamera");
                // A 180-degree turn about Y points the camera along world -Z. Placed at z = 1, it
                // looks back toward the origin.
                temporaryModelThumbnailCamera.transform.rotation = Quaternion.Euler(0, 180, 0);
                // Height is 35% head plus 65% face-top, scaled by 0.9. Example: head y 1.40 and
                // face-top y 1.60 give (0.49 + 1.04) × 0.9 = 1.377.
                temporaryModelThumbnailCamera.transform.position = new Vector3(
                    0,
                    (skeletonJ_bip_c_head_position.y * 0.35f + skeletonJ_adj_c_faceTop_position.y * 0.65f) * 0.9f,
                    1.0f);

                var renderCamera = temporaryModelThumbnailCamera.AddComponent<Camera>();
                // Only objects on the Default layer appear in the thumbnail.
                renderCamera.cullingMask = LayerMask.GetMask("Default");
                renderCamera.orthographic = true;
                // orthographicSize is half the vertical view, so the frame spans 0.7 units top to
                // bottom.
                renderCamera.orthographicSize = 0.35f;
                renderCamera.clearFlags = CameraClearFlags.Color;
                renderCamera.backgroundColor = MilaBex.UI.Colors.Gray10;

                // Matches the 1024 × 1024 texture size and has a 24-bit depth buffer.
                temporaryRenderTexture = RenderTexture.GetTemporary(width, height, 24, RenderTextureFormat.ARGB32);
                renderCamera.targetTexture = temporaryRenderTexture;
                renderCamera.Render();

                // ReadPixels copies from RenderTexture.active, so this assignment must come before
                // it.
                RenderTexture.active = temporaryRenderTexture;
                texture2D.ReadPixels(new Rect(0, 0, width, height), 0, 0);
                texture2D.Apply();

                // The JPEG bytes are produced before the finally block destroys the texture.
                return EncodedThumbnail.CreateJpeg(texture2D.EncodeToJPG());
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return null;
            }
            finally
            {
                // Each object is released only if its creation was reached before any failure.
                RenderTexture.active = currentActiveRenderTexture;
                if (texture2D != null)
                {
                    UnityEngine.Object.DestroyImmediate(texture2D);
                }
                if (temporaryModelThumbnailCamera != null)
                {
                    UnityEngine.Object.DestroyImmediate(temporaryModelThumbnailCamera);
                }
                if (temporaryRenderTexture != null)
                {
                    RenderTexture.ReleaseTemporary(temporaryRenderTexture);
                }
            }
        }

        /// <summary>
        /// Material template, colours and name used only by SetupDefaultContext when it creates the
        /// initial hair material.
        /// </summary>
        internal static class DefaultHairMaterialParameters
        {
            public static readonly HairMaterialTemplateBody HairMaterialTemplateBody = 
                new HairMaterialTemplateBody("N00/N00_000_Hair_00_HAIR.material", "HairMaterialTemplate.N00.000");
            public static readonly Color OverlayColor = new Color(0.50980395f, 0.3529412f, 0.27450982f);
            public static readonly Color EmissionColor = new Color(0.85882354f, 0.5411765f, 0.23137255f);
            public static readonly string MaterialName = "Material";
        }
    }

    /// <summary>
    /// Value type over three strings. Two templates are equal when type, resource name and id all
    /// match.
    /// </summary>
    public sealed class TransferableGroupTemplate : IEquatable<TransferableGroupTemplate>
    {
        public readonly string type;
        public readonly string resourceName;
        public readonly string id;

        public TransferableGroupTemplate(string type, string resourceName, string id)
        {
            this.type = type;
            this.resourceName = resourceName;
            this.id = id;
        }

        /// <summary>
        /// A null argument is unequal. The strings are compared with ordinal ==.
        /// </summary>
        public bool Equals(TransferableGroupTemplate obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            return type == obj.type && resourceName == obj.resourceName && id == obj.id;
        }
        public override int GetHashCode()
        {
            // XOR of the three string hashes, so equal templates hash equal. Templates whose field
            // values are swapped also collide, which costs only a hash collision.
            return type.GetHashCode() ^ resourceName.GetHashCode() ^ id.GetHashCode();
        }
        public override string ToString()
        {
            return $"{GetType()} (type: {type}, resourceName: {resourceName}, id: {id})";
        }
        public override bool Equals(object obj)
        {
            // Anything that is not a TransferableGroupTemplate, including null, is unequal.
            if (!(obj is TransferableGroupTemplate)) return false;
            else                                     return Equals((TransferableGroupTemplate)obj);
        }
        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise the comparison falls
        /// through to field equality.
        /// </summary>
        public static bool operator == (TransferableGroupTemplate lhs, TransferableGroupTemplate rhs)
        {
            if (ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null)) return true;
            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return false;
            return lhs.Equals(rhs);
        }
        public static bool operator != (TransferableGroupTemplate lhs, TransferableGroupTemplate rhs)
        {
            return !(lhs == rhs);
        }
    }
}
