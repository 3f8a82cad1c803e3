/*
 * Keeps an editable model in up to three layers and routes every change through an undo/redo
 * history manager. The three layers are a committed model, an editing copy made by BeginEditing,
 * and a checking copy made by BeginChecking; reads go through ActiveModel, which picks the topmost
 * layer that exists. Synchronous commands change the editing copy directly and send notifications
 * to listeners at once through SyncEventNotifier. Asynchronous commands, undo and redo instead run
 * on a deep clone and collect their notifications in an AsyncEventNotifier. The clone replaces the
 * editing copy and the collected notifications are replayed only when the job completes; on
 * failure both are dropped. Revision counters record pending redraw requests, which a consumer
 * reads with GetNeedsUpdateStatus and later acknowledges with ResolveNeedsUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Editing.History;
using CyveZo.Editing.History.Command;
using CyveZo.Restorable;
using CyveZo.Common;
using CyveZo.Common.TransferableTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Common.Algorithm;
using CyveZo.Common.Revision;
using CyveZo.Editing.Query;
using CyveZo.Common.Types;
using static CyveZo.Common.SpecificTypes.Guide;
using Color = UnityEngine.Color;
using CyveZo.Common.Format;

namespace CyveZo.Editing
{
    /// <summary>
    /// There are three states. When idle, editingModel and checkingModel are both null. When
    /// editing, only editingModel is set. When checking, both are set, and IsEditing is false, so
    /// commands, undo and redo are refused until checking ends.
    /// </summary>
    public sealed class Context
    {
        /// <summary>
        /// The migration receives the model after its transferables have been updated. It passes
        /// the migrated model to onSuccess, which goes on to CreateWithModelAsync, or passes an
        /// error to onError, which reaches the creator's onError; an exception it throws
        /// synchronously is routed to onError as well.
        /// </summary>
        public delegate void MigrationDelegate(Model model, Action<Model> onSuccess, Action<Exception> onError);

        /// <summary>
        /// This is built once in the constructor and handed to every history manager call. It
        /// shares the same DrawContext instance as the public property and owns its own
        /// RevisionCounter.
        /// </summary>
        private readonly HistoryManagerContext historyManagerContext;

        /// コミット済みの編集対象データ
        private Model model;

        /// 編集中状態のデータ
        /// 値がnullならばコミット済みのデータを編集中状態のデータとして扱う
        private Model editingModel;

        /// Pickingモード中のチェッキングモデル
        private Model checkingModel;

        /// <summary>
        /// Listeners are notified in the order they were added. The Invoke helpers skip disposed
        /// listeners but leave them in the list until RemoveEventListener is called.
        /// </summary>
        private List<IEventListener> eventListeners;

        public RestorationInfo RestorationInfo { get; private set; }
        public AssetUpdateInfo UpdateInfo { get; private set; }

        public DrawContext DrawContext { get; private set; }

        public string ModelType { get; private set; }

        /// <summary>
        /// The event fires only when the value actually changes, so setting true twice in a row
        /// notifies listeners once.
        /// </summary>
        public bool IsModifyingEditingModel
        {
            get { return isModifyingEditingModel; }
            // Asynchronous paths set this to true before the history call and back to false on
            // completion or error, and listeners are told about each transition.
            private set
            {
                var oldRevision = isModifyingEditingModel;
                isModifyingEditingModel = value;
                if (oldRevision != value)
                {
                    InvokeEditingModelModificationStatusUpdated();
                }
            }
        }

        /// <summary>
        /// Unlike IsModifyingEditingModel, this setter raises no event, so callers call
        /// InvokePickingModelModificationStatusUpdated themselves after changing it.
        /// </summary>
        public bool IsModifyingCheckingModel { get; private set; }

        /// <summary>
        /// This is false while checking, because IsEditing is false then, and also while an
        /// asynchronous command, undo or redo is in flight. That makes it the single guard that
        /// serializes edits.
        /// </summary>
        public bool IsCommandExecutable => IsEditing && !IsModifyingEditingModel;
        /// <summary>
        /// This is always true, so ExecuteSyncQuery runs in any state, including while an
        /// asynchronous edit is pending, and reads whatever ActiveModel is at that moment.
        /// </summary>
        public bool IsQueryExecutable => true;

        /// <summary>
        /// The same migrator is handed to every LoadAndReplaceTransferableGroupCommand and to the
        /// fallback loads in RemoveTransferableGroupFromCheckingModel.
        /// </summary>
        public Model.IStorageMigrator DefaultStorageMigrator { get; }

        /// <summary>
        /// The manager's CommandExecutionStatusChanged event is forwarded to listeners through
        /// OnCommandExecutionStatusUpdated.
        /// </summary>
        private Manager<HistoryManagerContext, Model> historyManager;

        private bool isModifyingEditingModel;

        /// <summary>
        /// Runs MarkNeedsUpdate(true) before anything else, so a new context starts with a pending
        /// general and avatar update: the revision becomes 1 and the resolved revisions stay 0. The
        /// context starts idle, with no editing or checking copy.
        /// </summary>
        private Context(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, string modelType, Model.IStorageMigrator defaultStorageMigrator)
        {
            MarkNeedsUpdate(true);

            RestorationInfo = restorationInfo;
            UpdateInfo = updateInfo;
            DrawContext = new DrawContext();

            historyManagerContext = new HistoryManagerContext(restorationInfo, updateInfo, DrawContext);
            this.model = model;
            this.editingModel = null;
            this.checkingModel = null;
            this.eventListeners = new List<IEventListener>();
            
            historyManager = new Manager<HistoryManagerContext, Model>(32, true);
            ModelType = modelType;
            DefaultStorageMigrator = defaultStorageMigrator;

            // The subscription lasts as long as the context; the flag the event passes is ignored
            // by the handler.
            historyManager.CommandExecutionStatusChanged += OnCommandExecutionStatusUpdated;
        }

        /// <summary>
        /// Builds a fresh model from a shared recipe id, using an id generator seeded with a new
        /// Guid, and wraps it in an idle context; no migration or asset update runs on this path.
        /// </summary>
        public static Context CreateWithSharedRecipeId(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, string sharedRecipeId, string modelType, Model.IStorageMigrator defaultStorageMigrator)
        {
            var model = Model.CreateWithSharedRecipeId(restorationInfo, new ReproductiveRandomIdGenerator(Guid.NewGuid()), sharedRecipeId);
            return new Context(restorationInfo, updateInfo, model, modelType, defaultStorageMigrator);
        }

        /// <summary>
        /// The bytes are deserialized, the transferables are updated, then the model is migrated,
        /// and finally the context is built. This parameter list puts defaultStorageMigrator before
        /// migration, which is the reverse of CreateWithDeserializedAsync.
        /// </summary>
        public static void CreateWithSerializedAsync(RestorationInfo restorationInfo, AssetUpdateInfo assetUpdateInfo, TransferableUpdateInfo transferableUpdateInfo, byte[] serialized, string modelType, Model.IStorageMigrator defaultStorageMigrator, MigrationDelegate migration, Action<Context> onSuccess, Action<Exception> onError)
        {
            // Only the synchronous part is covered here: deserialization and starting the
            // transferable update. Errors reported later arrive through the callbacks.
            try
            {
                var v2Model = BinarySerializationUtil.ConvertBytesToSpecific<Model, CyveZo.Protobuf.Specifics.Model>(serialized);
                v2Model.UpdateTransferablesAsync(restorationInfo, assetUpdateInfo, transferableUpdateInfo, delegate
                {
                    MigrateAndCreateWithModelAsync(restorationInfo, assetUpdateInfo, v2Model, modelType, migration, defaultStorageMigrator, onSuccess, onError);
                }, delegate(Exception e)
                {
                    Debug.LogException(e);
                    // When the update fails, the bytes are deserialized again, so migration starts
                    // from an untouched model; whatever the failed update did to v2Model is not
                    // carried over.
                    var orig = BinarySerializationUtil.ConvertBytesToSpecific<Model, CyveZo.Protobuf.Specifics.Model>(serialized);
                    MigrateAndCreateWithModelAsync(restorationInfo, assetUpdateInfo, orig, modelType, migration, defaultStorageMigrator, onSuccess, onError);
                });
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        /// <summary>
        /// Works like CreateWithSerializedAsync, except that the starting point is an existing
        /// model object rather than bytes.
        /// </summary>
        public static void CreateWithDeserializedAsync(RestorationInfo restorationInfo, AssetUpdateInfo assetUpdateInfo, TransferableUpdateInfo transferableUpdateInfo, Model v1Model, string modelType, MigrationDelegate migration, Model.IStorageMigrator defaultStorageMigrator, Action<Context> onSuccess, Action<Exception> onError)
        {
            try
            {
                // The deep clone is taken before the update starts, so the failure path below can
                // fall back to the model as it was before the update.
                var fallbackModel = v1Model.CloneSpecificDeep();
                v1Model.UpdateTransferablesAsync(restorationInfo, assetUpdateInfo, transferableUpdateInfo, delegate
                {
                    MigrateAndCreateWithModelAsync(restorationInfo, assetUpdateInfo, v1Model, modelType, migration, defaultStorageMigrator, onSuccess, onError);
                }, delegate(Exception e)
                {
                    // 依存前のmodelを復元
                    Debug.LogException(e);
                    MigrateAndCreateWithModelAsync(restorationInfo, assetUpdateInfo, fallbackModel, modelType, migration, defaultStorageMigrator, onSuccess, onError);
                });
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        /// <summary>
        /// Wraps the caller's migration so that both its error callback and any exception it throws
        /// end up in the same onError.
        /// </summary>
        private static void MigrateAndCreateWithModelAsync(RestorationInfo restorationInfo, AssetUpdateInfo assetUpdateInfo, Model model, string modelType, MigrationDelegate migration, Model.IStorageMigrator defaultStorageMigrator, Action<Context> onSuccess, Action<Exception> onError)
        {
            try
            {
                migration(model, delegate(Model migratedModel)
                {
                    CreateWithModelAsync(restorationInfo, assetUpdateInfo, migratedModel, modelType, defaultStorageMigrator, onSuccess, onError);
                }, delegate(Exception e)
                {
                    onError(e);
                });
            }
            catch (Exception e)
            {
                onError(e);
            }
        }

        /// <summary>
        /// Calls UpdateAssets, then RestoreAssets, then the constructor, and reports any exception
        /// from these steps through onError.
        /// </summary>
        private static void CreateWithModelAsync(RestorationInfo restorationInfo, AssetUpdateInfo assetUpdateInfo, Model model, string modelType, Model.IStorageMigrator defaultStorageMigrator, Action<Context> onSuccess, Action<Exception> onError)
        {
            Context context;
            try
            {
                model.UpdateAssets(assetUpdateInfo);
                model.RestoreAssets(restorationInfo);
                context = new Context(restorationInfo, assetUpdateInfo, model, modelType, defaultStorageMigrator);
            }
            catch (Exception e)
            {
                onError(e);
                return;
            }
            // onSuccess is called outside the try, so an exception thrown by the caller's own
            // callback propagates instead of being reported again as a creation failure.
            onSuccess(context);
        }

        /// <summary>
        /// Replaces only the committed layer with a deep copy of the other context's committed
        /// model; the other context's editing or checking layers are ignored, and the history is
        /// left alone.
        /// </summary>
        public void CopyFrom(Context context)
        {
            // IsEditing is false both when idle and when checking, so this guard rejects the call
            // only in the plain editing state.
            if (IsEditing)
            {
                throw new InvalidOperationException();
            }
            model = context.model.CloneSpecificDeep();
            ModelType = context.ModelType;
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// Has no state guard. While this context is editing, ActiveModel stays on editingModel, so
        /// the copied model becomes visible only after DiscardAndEndEditing; CommitAndEndEditing
        /// would overwrite it with editingModel.
        /// </summary>
        public void CopyFromActive(Context context)
        {
            model = context.ActiveModel.CloneSpecificDeep();
            ModelType = context.ModelType;
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// The new context starts idle, with a deep copy of this context's active layer as its
        /// committed model. The MarkNeedsUpdate call here marks this context; the new one marks
        /// itself in its constructor.
        /// </summary>
        public Context DuplicateActive()
        {
            var result = new Context(RestorationInfo, UpdateInfo, ActiveModel.CloneSpecificDeep(), ModelType, DefaultStorageMigrator);
            MarkNeedsUpdate(true);
            return result;
        }

        /// <summary>
        /// Serializes only the committed layer, so uncommitted edits and the checking copy are left
        /// out.
        /// </summary>
        public byte[] Serialize()
        {
            return BinarySerializationUtil.ConvertSpecificToBytes<Model, CyveZo.Protobuf.Specifics.Model>(model);
        }

        /// <summary>
        /// Serializes whichever layer ActiveModel currently returns: the checking copy, then the
        /// editing copy, then the committed model.
        /// </summary>
        public byte[] SerializeActive()
        {
            return BinarySerializationUtil.ConvertSpecificToBytes<Model, CyveZo.Protobuf.Specifics.Model>(ActiveModel);
        }

        /// <summary>
        /// Duplicates are not checked for, so a listener added twice receives each event twice.
        /// </summary>
        public void AddEventListener(IEventListener eventListener)
        {
            eventListeners.Add(eventListener);
        }

        public void RemoveEventListener(IEventListener eventListener)
        {
            // List.Remove deletes only the first matching entry and does nothing if the listener
            // is absent.
            eventListeners.Remove(eventListener);
        }

        /// <summary>
        /// The editing copy is a deep clone, so commands never touch the committed model until
        /// CommitAndEndEditing. Listeners get a history-status event because CanUndo and CanRedo
        /// depend on IsEditing.
        /// </summary>
        public void BeginEditing()
        {
            if (IsEditing)
            {
                throw new InvalidOperationException();
            }

            editingModel = model.CloneSpecificDeep();
            InvokeHistoryStatusUpdated();
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// The history is cleared first, with notifications sent immediately, so undo cannot cross
        /// a commit. After that the editing copy becomes the committed model.
        /// </summary>
        public void CommitAndEndEditing()
        {
            if (!IsEditing)
            {
                throw new InvalidOperationException();
            }

            var notifer = new SyncEventNotifier(this);
            historyManager.Clear(notifer);

            // The editing copy becomes the committed model as a reference swap; no clone is needed
            // because editingModel is dropped on the next line.
            model = editingModel;
            editingModel = null;

            InvokeHistoryStatusUpdated();
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// Clears the history and drops the editing copy; the committed model is left exactly as it
        /// was before BeginEditing.
        /// </summary>
        public void DiscardAndEndEditing()
        {
            if (!IsEditing)
            {
                throw new InvalidOperationException();
            }

            var notifer = new SyncEventNotifier(this);
            historyManager.Clear(notifer);

            editingModel = null;

            InvokeHistoryStatusUpdated();
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// Checking requires the editing state and cannot be nested. The checking copy starts as a
        /// deep clone of editingModel, and once it exists IsEditing turns false, which blocks
        /// commands, undo and redo.
        /// </summary>
        public void BeginChecking()
        {
            if (IsChecking || !IsEditing)
            {
                throw new InvalidOperationException();
            }

            checkingModel = editingModel.CloneSpecificDeep();
            MarkNeedsUpdate(true);
        }

        public void DiscardAndEndChecking()
        {
            if (!IsChecking)
            {
                throw new InvalidOperationException();
            }

            // The checking copy is dropped, so ActiveModel falls back to editingModel and the
            // editing state resumes.
            checkingModel = null;
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// Replaces the editing copy with the checking result directly, without going through the
        /// history manager, so no undo entry is created for the change.
        /// </summary>
        public void CommitAndEndChecking()
        {
            if (!IsChecking)
            {
                throw new InvalidOperationException();
            }

            editingModel = checkingModel;
            checkingModel = null;
            MarkNeedsUpdate(true);
        }

        /// <summary>
        /// True only in the plain editing state: an editing copy exists and no checking copy does.
        /// </summary>
        public bool IsEditing
        {
            get { return checkingModel == null && editingModel != null; }
        }

        public bool IsChecking
        {
            get { return checkingModel != null; }
        }

        /// <summary>
        /// Returns the checking copy first, then the editing copy, then the committed model, so
        /// readers always see the most recent layer that exists.
        /// </summary>
        public Model ActiveModel
        {
            get { return checkingModel ?? editingModel ?? model; }
        }

        /// <summary>
        /// This and the following read helpers pass through to ActiveModel, so while checking they
        /// report the checking copy rather than the editing copy.
        /// </summary>
        public List<string> GetAllTransferableGroupIdsInTransferableGroup(string transferableGroupId, bool includeItself)
        {
            return ActiveModel.GetAllTransferableGroupIdsInTransferableGroup(transferableGroupId, includeItself);
        }

        public Dictionary<string, TransferableGroupInfo> GetActiveTransferableGroups()
        {
            return ActiveModel.GetActiveTransferableGroups();
        }

        public (Dictionary<string, TransferableGroupInfo>, Dictionary<CustomItemId, TransferableGroupInfo>) GetActiveTransferableGroupsWithCustomItemIndex()
        {
            return ActiveModel.GetActiveTransferableGroupsWithCustomItemIndex();
        }

        public Dictionary<string, TransferableGroupInfo> GetActiveLeafTransferableGroups()
        {
            return ActiveModel.GetActiveLeafTransferableGroups();
        }

        public TransferableGroupInfo GetActiveTransferableGroupInfo(string transferableGroupId)
        {
            return ActiveModel.GetActiveTransferableGroupInfo(transferableGroupId);
        }

        public Dictionary<string, TransferableInfo> GetActiveLeafTransferables()
        {
            return ActiveModel.GetActiveLeafTransferables();
        }

        public string GetTransferableGroupIdOfType(string type)
        {
            return ActiveModel.GetTransferableGroupIdOfType(type);
        }

        public List<string> GetTransferableGroupIdsOfType(string type)
        {
            return ActiveModel.GetTransferableGroupIdsOfType(type);
        }

        public string GetTypeOfTransferableGroup(string transferableGroupId)
        {
            return ActiveModel.GetTypeOfTransferableGroup(transferableGroupId);
        }

        public string GetEditTypeOfTransferableGroup(string transferableGroupId)
        {
            return ActiveModel.GetEditTypeOfTransferableGroup(transferableGroupId);
        }

        public string GetTransferableIdOfType(string type)
        {
            return ActiveModel.GetTransferableIdOfType(type);
        }

        public Dictionary<string, TransferableGroupParameterInfo> GetParametersForTransferableGroup(string transferableGroupId)
        {
            return ActiveModel.GetParametersForTransferableGroup(transferableGroupId);
        }

        public Color GetColorParameter(string transferableGroupId, IColorPath editKey)
        {
            return ActiveModel.GetColorParameter(transferableGroupId, editKey);
        }

        public bool TryGetColorParameter(string transferableGroupId, IColorPath editKey, out Color value)
        {
            return ActiveModel.TryGetColorParameter(transferableGroupId, editKey, out value);
        }
        /// <summary>
        /// Always reads the committed layer, whatever the current state, which lets a caller
        /// compare it with the editing or checking layers.
        /// </summary>
        public Dictionary<string, TransferableGroupInfo> GetOriginalModelLeafTransferableGroups()
        {
            return model.GetActiveLeafTransferableGroups();
        }

        /// <summary>
        /// The guard lets this run while editing or checking. In both states it reads editingModel,
        /// not the checking copy, which gives picking a second fixed source beside the committed
        /// model.
        /// </summary>
        public Dictionary<string, TransferableGroupInfo> GetEditingModelLeafTransferableGroups()
        {
            if (!IsEditing && !IsChecking)
            {
                throw new InvalidOperationException();
            }

            return editingModel.GetActiveLeafTransferableGroups();
        }

        public bool GetRepresentativeAllHairColor(out Color color, out Color shadeColor, out Color highlightColor)
        {
            return ActiveModel.GetRepresentativeAllHairColor(out color, out shadeColor, out highlightColor);
        }

        public bool GetRepresentativeFrontHairColor(out Color color, out Color shadeColor, out Color highlightColor)
        {
            return ActiveModel.GetRepresentativeFrontHairColor(out color, out shadeColor, out highlightColor);
        }

        public bool GetRepresentativeBackHairColor(out Color color, out Color shadeColor, out Color highlightColor)
        {
            return ActiveModel.GetRepresentativeBackHairColor(out color, out shadeColor, out highlightColor);
        }

        public BrushHairParameterSet GetRepresentativeBrushHairParameterSet()
        {
            return ActiveModel.GetRepresentativeBrushHairParameterSet();
        }

        public List<string> GetHairTransferableIds()
        {
            return ActiveModel.GetHairTransferableIds();
        }
        
        public UnresolvedMesh GenerateHairGroupGuideMesh(IHairGroupPath hairGroupPath)
        {
            return ActiveModel.GenerateHairGroupGuideMesh(hairGroupPath);
        }

        public int GetCountOfHairGuideCylinderPoint(IHairGroupPath hairGroupPath)
        {
            return ActiveModel.GetCountOfHairGuideCylinderPoint(hairGroupPath);
        }

        /// <summary>
        /// Because IsQueryExecutable is always true, this guard does not throw; the query runs
        /// against ActiveModel.
        /// </summary>
        public T ExecuteSyncQuery<T>(ISyncQuery<T> syncQuery)
        {
            if (!IsQueryExecutable)
            {
                throw new InvalidOperationException();
            }
            return syncQuery.Execute(ActiveModel);
        }

        public CylinderPointSet GetHairGuideCylinderPoint(IHairGroupPath hairGroupPath, int index)
        {
            return ActiveModel.GetHairGuideCylinderPoint(hairGroupPath, index);
        }

        public List<Transferable> CloneAndGetAllTransferablesInTransferableGroup(string transferableGroupId)
        {
            return ActiveModel.CloneAndGetAllTransferablesInTransferableGroup(transferableGroupId);
        }

        public Matrix4x4 GetHairGuideOrigin(IHairGroupPath hairGroupPath)
        {
            return ActiveModel.GetHairGuideOrigin(hairGroupPath);
        }

        /// <summary>
        /// This is the pattern the asynchronous edits share. The guard is checked, the modifying
        /// flag is set so that a second edit is refused, and the command runs against a deep clone.
        /// The clone and its buffered notifications are applied only on success; on error
        /// editingModel is untouched and the buffered notifications are simply dropped.
        /// </summary>
        public void LoadAndReplaceTransferableAsync(string transferableId, Action onSuccess, Action<Exception> onError)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new LoadAndReplaceTransferableCommand(transferableId);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                // Waits for the scheduled jobs that write into temporalModel to finish before that
                // model becomes editingModel, so no job is still touching it after the swap.
                jobHandle.Complete();

                // The swap and flag reset happen before onSuccess, so the caller's callback
                // already sees the new editingModel and IsCommandExecutable as true.
                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                // On failure only the flag is reset; temporalModel and its notifier are dropped,
                // and editingModel keeps its state from before the command.
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// This is the simple overload: it removes no types, uses no fallbacks, keeps neither bone
        /// transforms nor colors, and passes null as the color overwrites. The fuller overloads
        /// pass an empty sequence for the overwrites instead.
        /// </summary>
        public void LoadAndReplaceTransferableGroup(string transferableGroupId, Action onSuccess, Action<Exception> onError, bool preserveMaterial = true)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new LoadAndReplaceTransferableGroupCommand(transferableGroupId, Enumerable.Empty<string>(), Enumerable.Empty<KeyValuePair<string, string>>(), false, false, DefaultStorageMigrator, null, preserveMaterial);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// Passes an empty set of color overwrites and continues to the next overload, which in
        /// turn sets preserveMaterial to true.
        /// </summary>
        public void LoadAndReplaceTransferableGroup(string transferableGroupId, IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
            bool preserveBoneTransformParameter, bool preserveColor, Action onSuccess, Action<Exception> onError)
        {
            LoadAndReplaceTransferableGroup(transferableGroupId, removingTransferableTypes, fallbackTransferableGroupIds, preserveBoneTransformParameter, preserveColor, Enumerable.Empty<KeyValuePair<IColorPath, Color>>(), onSuccess, onError);
        }

        /// <summary>
        /// Fixes preserveMaterial at true before reaching the full overload below.
        /// </summary>
        public void LoadAndReplaceTransferableGroup(string transferableGroupId, IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
            bool preserveBoneTransformParameter, bool preserveColor, IEnumerable<KeyValuePair<IColorPath, Color>> colorOverwrites, Action onSuccess, Action<Exception> onError)
        {
            LoadAndReplaceTransferableGroup(transferableGroupId, removingTransferableTypes, fallbackTransferableGroupIds, preserveBoneTransformParameter, preserveColor, colorOverwrites, onSuccess, onError, true);
        }

        /// <summary>
        /// The full form: every option reaches LoadAndReplaceTransferableGroupCommand together with
        /// DefaultStorageMigrator, and the command then runs through the same clone-and-swap
        /// pattern as the other asynchronous edits.
        /// </summary>
        public void LoadAndReplaceTransferableGroup(
            string transferableGroupId,
            IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
            bool preserveBoneTransformParameter,
            bool preserveColor,
            IEnumerable<KeyValuePair<IColorPath, Color>> colorOverwrites,
            Action onSuccess,
            Action<Exception> onError,
            bool preserveMaterial
            )
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new LoadAndReplaceTransferableGroupCommand(transferableGroupId, removingTransferableTypes, fallbackTransferableGroupIds, preserveBoneTransformParameter, preserveColor, DefaultStorageMigrator, colorOverwrites, preserveMaterial);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// Removes transferables of the given types as an undoable asynchronous command, using the
        /// same clone-and-swap pattern.
        /// </summary>
        public void RemoveTransferablesWithType(IEnumerable<string> transferableTypes, Action onSuccess, Action<Exception> onError)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new RemoveTransferablesWithTypeCommand(transferableTypes);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        

        /// <summary>
        /// Takes groups, transferables and a base collection of the same shape that
        /// CloneAndReidentifyTransferableGroupRecursive returns. The command is built before
        /// ExecuteAsyncCommand checks the state, so an exception from the constructor surfaces
        /// ahead of the state check.
        /// </summary>
        public void ReplaceTransferableGroupAsync(string transferableGroupId, List<TransferableGroup> transferableGroups, List<Transferable> transferables, SpecificCollection baseCollection,
                                                    IEnumerable<string> removingTransferableTypes, IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
                                                    bool preserveBoneTransformParameter, bool preserveColor, Action onSuccess, Action<Exception> onError)
        {
            var command = new ReplaceTransferableGroupCommand(transferableGroupId, transferableGroups, transferables, baseCollection, removingTransferableTypes, fallbackTransferableGroupIds, preserveBoneTransformParameter, preserveColor);
            ExecuteAsyncCommand(command, onSuccess, onError);
        }
        
        /// <summary>
        /// Deep-copies a group subtree from ActiveModel under new ids. Example: root G holds [T1,
        /// G2] and G2 holds [T2]; the collector returns groups [G, G2] and transferables [T1, T2].
        /// Each item then gets a new id, the entries are rewritten to the new ids, and the returned
        /// map sends each old group id to its new one, so the new root id is
        /// map[transferableGroupId].
        /// </summary>
        public (List<TransferableGroup> transferableGroups, List<Transferable> transferable, SpecificCollection baseCollection, Dictionary<string, string> renamedTransferableGroupIdList) CloneAndReidentifyTransferableGroupRecursive(string transferableGroupId, bool renameAnyway)
        {
            var rootTransferableGroup = ActiveModel.TransferableGroups[transferableGroupId];
            var transferableGroupIdAndTransferableIdList = CollectTransferableGroupAndTransferableRecursive(rootTransferableGroup, renameAnyway);

            var transferableGroups = transferableGroupIdAndTransferableIdList.transferableGroups;
            var transferables = transferableGroupIdAndTransferableIdList.transferableList;

            // Receives the duplicated shared hair materials and is returned in place of the active
            // base collection.
            var newBaseCollection = SpecificCollection.CreateEmpty();
            
            Dictionary<string, string> renamedTransferableIdList;
            Dictionary<string, string> renamedTransferableGroupIdList;

            // Read-only here: it is the source that the duplicates are copied out of.
            SpecificCollection baseCollection = ActiveModel.BaseCollection;

            // The ids of the copied transferables are read before the renaming loop below, while
            // Header.Id still holds the original ids the model knows about.
            var originalSharedHairMaterialIds =
              ActiveModel.GetSharedHairMaterialIdsReferredByTransferables(
                  transferables.Select(transferable => transferable.Header.Id));
          
            var materialIdReplacementTable = new Dictionary<string, string>();

            // shareMaterialは置き換え先のリストを作りつつ対応関係を事前に列挙
            foreach (var originalId in originalSharedHairMaterialIds)
            {
                // Maps each original shared material id to the id of its duplicate in
                // newBaseCollection, so the copied items do not share materials with the
                // originals.
                materialIdReplacementTable[originalId] =
                  SharedMaterialDuplicateUtil.DuplicateSharedHairMaterial(baseCollection, newBaseCollection, originalId);;
            }
            
            // shareMaterialはMergeはせずにreplaceを行う
            foreach (var transferable in transferables)
            {
                // Rewrites each copied transferable's material references using the table; the
                // active collection's default hair material id is passed in as well.
                Model.ReplaceSharedHairMaterialIdsInTransferable(transferable, materialIdReplacementTable,
                    baseCollection.Global.GetDefaultHairMaterialId());
            }

            renamedTransferableIdList = new Dictionary<string, string>();
            renamedTransferableGroupIdList = new Dictionary<string, string>();
            
            // New transferable ids are made from a fresh Guid each. The map from old to new ids
            // drives the rewriting of group entries and editable elements below.
            foreach (var transferable in transferables)
            {
                var original = transferable.Header.Id;
                var renamed = ResourceNameUtil.GenerateTransferableId("CustomItem", Guid.NewGuid());
                renamedTransferableIdList[original] = renamed;
                transferable.Header.Id = renamed;
            }

            // Group ids are renamed the same way; this map is also the one returned to the caller.
            foreach (var transferableGroup in transferableGroups)
            {
                var original = transferableGroup.Header.Id;
                var renamed = ResourceNameUtil.GenerateTransferableGroupId("CustomItem", Guid.NewGuid());
                renamedTransferableGroupIdList[original] = renamed;
                transferableGroup.Header.Id = renamed;
            }

            // Entries point at old ids, so every group's entry list is rebuilt from the two rename
            // maps. Entries of any type other than the two handled cases are not copied over.
            foreach (var transferableGroup in transferableGroups)
            {
                var newEntries = new List<TransferableGroupEntry>();

                foreach (var entry in transferableGroup.Entries)
                {
                    switch (entry.Type)
                    {
                        case TransferableGroupEntryType.TransferableGroup:
                            // A child group always has a key here, because the collector walked
                            // every child group of the subtree.
                            newEntries.Add(TransferableGroupEntry.CreateTransferableGroup(renamedTransferableGroupIdList[entry.TransferableGroupId]));
                            break;
                        case TransferableGroupEntryType.Transferable:
                            newEntries.Add(TransferableGroupEntry.CreateTransferable(renamedTransferableIdList[entry.TransferableId]));
                            break;
                    }
                }

                transferableGroup.Entries = newEntries;

                // Each editable element must refer to a transferable inside the copied subtree,
                // otherwise the dictionary indexer throws KeyNotFoundException.
                foreach (var editableElement in transferableGroup.EditableElements.Values)
                {
                    editableElement.TransferableId = renamedTransferableIdList[editableElement.TransferableId];
                }
            }

            return (transferableGroups, transferables, newBaseCollection, renamedTransferableGroupIdList);
        }

        /// <summary>
        /// Walks the subtree depth-first, listing each group before its children and children in
        /// entry order. Header changes are applied to the object found in ActiveModel, and the deep
        /// clone is taken afterwards, so the clone carries them.
        /// </summary>
        private (List<TransferableGroup> transferableGroups, List<Transferable> transferableList) CollectTransferableGroupAndTransferableRecursive(TransferableGroup parentTransferableGroup, bool renameAnyway)
        {
            var transferableGroups = new List<TransferableGroup>();
            var transferableList = new List<Transferable>();

            // A new resource name built from a fresh Guid is set when renameAnyway is true or when
            // the header still has its original resource name.
            if (renameAnyway || parentTransferableGroup.Header.HasOriginalResourceName)
            {
                parentTransferableGroup.Header.ResourceName = ResourceNameUtil.GenerateTransferableGroupResourceName("CustomItem", Guid.NewGuid());
            }

            // The revision is regenerated only for items marked as updated since their last
            // revision, and this also clears that mark.
            if (parentTransferableGroup.Header.Custom.UpdatedSinceLastRevision)
            {
                parentTransferableGroup.Header.RegenerateRevisionAndClearUpdatedSinceLastRevision();
            }

            // Cloning after the header changes means the copy carries the new resource name and
            // revision.
            transferableGroups.Add(parentTransferableGroup.CloneSpecificDeep());
 
            foreach (var entry in parentTransferableGroup.Entries)
            {
                switch (entry.Type)
                {
                    case TransferableGroupEntryType.TransferableGroup:
                        // Child groups are looked up in ActiveModel, so the walk follows whichever
                        // layer is currently active.
                        var transferableGroup = ActiveModel.TransferableGroups[entry.TransferableGroupId];
                        var children = CollectTransferableGroupAndTransferableRecursive(transferableGroup, renameAnyway);
                        var transferableGroupsChildCollection = children.transferableGroups;
                        var transferableListChildCollection = children.transferableList;
                        
                        transferableGroups.AddRange(transferableGroupsChildCollection);
                        transferableList.AddRange(transferableListChildCollection);
                        break;
                    case TransferableGroupEntryType.Transferable:
                        // Transferables are looked up in ActiveModel too, and the same
                        // resource-name and revision rules as for groups apply before cloning.
                        var transferable = ActiveModel.Transferables[entry.TransferableId];
                        
                        if (renameAnyway || transferable.Header.HasOriginalResourceName)
                        {
                            transferable.Header.ResourceName = ResourceNameUtil.GenerateTransferableResourceName("CustomItem", Guid.NewGuid());
                        }

                        if (transferable.Header.Custom.UpdatedSinceLastRevision)
                        {
                            transferable.Header.RegenerateRevisionAndClearUpdatedSinceLastRevision();
                        }
                        
                        transferableList.Add(transferable.CloneSpecificDeep());

                        break;
                }
            }

            return (transferableGroups, transferableList);
        }

        /// <summary>
        /// Works like CloneAndReidentifyTransferableGroupRecursive, but reads the subtree from
        /// RestorationInfo.AssetStorage instead of the model. It does not duplicate shared hair
        /// materials and returns no base collection.
        /// </summary>
        public (List<TransferableGroup> transferableGroups,
          List<Transferable> transferable, Dictionary<string, string> renamedTransferableGroupIdList)
          CloneAndReidentifyTransferableGroupFromAssetStorageRecursive(string transferableGroupId,
              bool renameAnyway)
        {
            // The root group is fetched through the asset storage's generic getter; the rest of
            // the subtree is fetched the same way by the collector.
            var baseTransferableGroup = RestorationInfo.AssetStorage
                .GetTransferableGroup<TransferableGroup, CyveZo.Protobuf.Transferables.TransferableGroup>(transferableGroupId);
            var (transferableGroups, transferables) =
                CollectTransferableGroupAndTransferableFromAssetStorageRecursive(baseTransferableGroup,
                    renameAnyway);

            var renamedTransferableIdList = new Dictionary<string, string>();
            var renamedTransferableGroupIdList = new Dictionary<string, string>();

            foreach (var transferable in transferables)
            {
                var original = transferable.Header.Id;
                var renamed = ResourceNameUtil.GenerateTransferableId("CustomItem", Guid.NewGuid());
                renamedTransferableIdList[original] = renamed;
                transferable.Header.Id = renamed;
            }

            foreach (var transferableGroup in transferableGroups)
            {
                var original = transferableGroup.Header.Id;
                var renamed = ResourceNameUtil.GenerateTransferableGroupId("CustomItem", Guid.NewGuid());
                renamedTransferableGroupIdList[original] = renamed;
                transferableGroup.Header.Id = renamed;
            }

            // Entries and editable elements are remapped just as in the model-based variant, and
            // the same rule applies: every referenced transferable must lie inside the subtree.
            foreach (var transferableGroup in transferableGroups)
            {
                var newEntries = new List<TransferableGroupEntry>();

                foreach (var entry in transferableGroup.Entries)
                {
                    switch (entry.Type)
                    {
                        case TransferableGroupEntryType.TransferableGroup:
                            newEntries.Add(
                                TransferableGroupEntry.CreateTransferableGroup(
                                    renamedTransferableGroupIdList[entry.TransferableGroupId]));
                            break;
                        case TransferableGroupEntryType.Transferable:
                            newEntries.Add(TransferableGroupEntry.CreateTransferable(
                                renamedTransferableIdList[entry.TransferableId]));
                            break;
                    }
                }

                transferableGroup.Entries = newEntries;

                foreach (var editableElement in transferableGroup.EditableElements.Values)
                {
                    editableElement.TransferableId = renamedTransferableIdList[editableElement.TransferableId];
                }
            }

            return (transferableGroups, transferables, renamedTransferableGroupIdList);
        }

        /// <summary>
        /// The same pre-order walk as the model-based collector, except that every group and
        /// transferable is fetched from RestorationInfo.AssetStorage.
        /// </summary>
        private (List<TransferableGroup> transferableGroups, List<Transferable> transferableList)
            CollectTransferableGroupAndTransferableFromAssetStorageRecursive(
                TransferableGroup parentTransferableGroup, bool renameAnyway)
        {
            var transferableGroups = new List<TransferableGroup>();
            var transferableList = new List<Transferable>();

            if (renameAnyway || parentTransferableGroup.Header.HasOriginalResourceName)
            {
                parentTransferableGroup.Header.ResourceName =
                    ResourceNameUtil.GenerateTransferableGroupResourceName("CustomItem", Guid.NewGuid());
            }

            if (parentTransferableGroup.Header.Custom.UpdatedSinceLastRevision)
            {
                parentTransferableGroup.Header.RegenerateRevisionAndClearUpdatedSinceLastRevision();
            }

            transferableGroups.Add(parentTransferableGroup.CloneSpecificDeep());

            foreach (var entry in parentTransferableGroup.Entries)
            {
                switch (entry.Type)
                {
                    case TransferableGroupEntryType.TransferableGroup:
                        var transferableGroup = RestorationInfo.AssetStorage
                            .GetTransferableGroup<TransferableGroup, CyveZo.Protobuf.Transferables.TransferableGroup>(
                                entry.TransferableGroupId);
                        var children =
                            CollectTransferableGroupAndTransferableFromAssetStorageRecursive(transferableGroup,
                                renameAnyway);
                        var transferableGroupsChildCollection = children.transferableGroups;
                        var transferableListChildCollection = children.transferableList;

                        transferableGroups.AddRange(transferableGroupsChildCollection);
                        transferableList.AddRange(transferableListChildCollection);
                        break;
                    case TransferableGroupEntryType.Transferable:
                        var transferable = RestorationInfo.AssetStorage
                            .GetTransferable<Transferable, CyveZo.Protobuf.Transferables.Transferable>(entry
                                .TransferableId);

                        // Resource names are renamed and revisions regenerated under the same
                        // conditions as in the model-based walk, before the clone is taken.
                        if (renameAnyway || transferable.Header.HasOriginalResourceName)
                        {
                            transferable.Header.ResourceName =
                                ResourceNameUtil.GenerateTransferableResourceName("CustomItem",
                                    Guid.NewGuid());
                        }

                        if (transferable.Header.Custom.UpdatedSinceLastRevision)
                        {
                            transferable.Header.RegenerateRevisionAndClearUpdatedSinceLastRevision();
                        }

                        transferableList.Add(transferable.CloneSpecificDeep());

                        break;
                }
            }

            return (transferableGroups, transferableList);
        }

        /// <summary>
        /// ハッシュ値を使ったリソースIDを通常の経路と同じように再生成する
        /// </summary>
        private string GenerateNewResourceName(string originalResourceName)
        {
            // The name needs at least four '/'-separated segments, otherwise GetRange gets a
            // negative count and throws. Example: "p/q/a/b/h/f" has six segments, GetRange(2, 2)
            // gives "a/b", and the result is the fixed prefix + "a/b/" + a 32-hex Guid + "/f"; the
            // first two segments and the second-to-last are replaced.
            var seg = originalResourceName.Split('/');
            var mid = string.Join("/", seg.ToList().GetRange(2, seg.Length - 4));
            var guid = Guid.NewGuid().ToString("N");
            return "user/VRoidStudio/" + mid + "/" + guid + "/" + seg.Last();
        }
        
        /// <summary>
        /// The guard is written out, but it is equivalent to !IsCommandExecutable; the removal of
        /// the group and its descendants then follows the clone-and-swap pattern.
        /// </summary>
        public void RemoveTransferableGroupAndChildren(string transferableGroupId, Action onSuccess, Action<Exception> onError)
        {
            if (!IsEditing || IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new RemoveTransferableGroupAndChildrenCommand(transferableGroupId);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }
        
        /// <summary>
        /// Uses the same guard and the same asynchronous clone-and-swap pattern as
        /// RemoveTransferableGroupAndChildren, identifying the item to remove by both a group id
        /// and a transferable id.
        /// </summary>
        public void RemoveAccessory(string transferableGroupId, string transferableId, Action onSuccess, Action<Exception> onError)
        {
            if (!IsEditing || IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var command = new RemoveAccessoryCommand(transferableGroupId, transferableId);

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, command, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// The synchronous path: the command runs directly on editingModel, with no clone and no
        /// modifying flag, and SyncEventNotifier forwards each notification at once.
        /// </summary>
        public void SetBoneTransformParameter(string transferableGroupId, IEnumerable<KeyValuePair<IBoneTransformPath, float>> parameters)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            var command = new SetBoneTransformParameterCommand(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision: false);

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, command, editingModel, notifier);
        }

        /// <summary>
        /// Same synchronous path as SetBoneTransformParameter, applied to color parameters of the
        /// given group.
        /// </summary>
        public void SetColorParameter(string transferableGroupId, IEnumerable<KeyValuePair<IColorPath, Color>> parameters)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            var command = new SetColorParameterCommand(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision: false);

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, command, editingModel, notifier);
        }

        /// <summary>
        /// Runs the hair set color command synchronously on editingModel; the written-out guard
        /// equals !IsCommandExecutable.
        /// </summary>
        public void SetHairSetColor(Color color, Color shadeColor, Color highlightColor)
        {
            if(!IsEditing || IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var command = new SetHairSetColorCommand(color, shadeColor, highlightColor);

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, command, editingModel, notifier);
        }

        public void SetAllHairColor(Color color, Color shadeColor, Color highlightColor)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The general synchronous entry point; any command implementing ISyncCommand runs on
        /// editingModel with immediate notifications.
        /// </summary>
        public void ExecuteSyncCommand(ISyncCommand<HistoryManagerContext, Model> syncCommand)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, syncCommand, editingModel, notifier);
        }

        /// <summary>
        /// Throws instead of returning false when commands cannot run, so callers check
        /// IsCommandExecutable first.
        /// </summary>
        public bool CanExecuteDependentSyncCommand(IDependentSyncCommand dependentSyncCommand)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }
            return historyManager.CanExecuteDependentSyncCommand(dependentSyncCommand);
        }

        /// <summary>
        /// Runs a command whose applicability depends on history state through the history
        /// manager's dedicated path, with immediate notifications.
        /// </summary>
        public void ExecuteDependentSyncCommand(IDependentSyncCommand dependentSyncCommand)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }
            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteDependentSyncCommand(historyManagerContext, dependentSyncCommand, editingModel, notifier);
        }

        /// <summary>
        /// The general asynchronous entry point, with the same clone, job-completion and swap steps
        /// as the specialised methods.
        /// </summary>
        public void ExecuteAsyncCommand(IAsyncCommand<HistoryManagerContext, Model> asyncCommand, Action onSuccess, Action<Exception> onError)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            IsModifyingEditingModel = true;

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            historyManager.ExecuteCommandAsync(historyManagerContext, asyncCommand, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();
                
                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// Synchronous front-hair color change on editingModel; the guard equals
        /// !IsCommandExecutable.
        /// </summary>
        public void SetFrontHairColor(Color color, Color shadeColor, Color highlightColor)
        {
            if (!IsEditing || IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var command = new SetFrontHairColorCommand(color, shadeColor, highlightColor);

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, command, editingModel, notifier);
        }

        /// <summary>
        /// Synchronous back-hair color change, the same as SetFrontHairColor.
        /// </summary>
        public void SetBackHairColor(Color color, Color shadeColor, Color highlightColor)
        {
            if (!IsEditing || IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var command = new SetBackHairColorCommand(color, shadeColor, highlightColor);

            var notifier = new SyncEventNotifier(this);
            historyManager.ExecuteCommandSync(historyManagerContext, command, editingModel, notifier);
        }

        /// <summary>
        /// False outside the plain editing state, even when the history still holds entries, so the
        /// user interface cannot offer undo while idle or checking.
        /// </summary>
        public bool CanUndo
        {
            get { return IsEditing && historyManager.CanUndo; }
        }

        public bool CanRedo
        {
            get { return IsEditing && historyManager.CanRedo; }
        }

        public bool CanCancelLastSyncCommand
        {
            get { return IsEditing && historyManager.CanCancelLastSyncCommand; }
        }

        /// <summary>
        /// Undo runs on a clone like an asynchronous command, so editingModel changes only once the
        /// undo job has completed.
        /// </summary>
        public void UndoAsync(Action onSuccess, Action<Exception> onError)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            // Here the clone is made before the flag is set; both happen before the history call,
            // so the result is the same as in the command methods.
            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            IsModifyingEditingModel = true;
            historyManager.UndoAsync(historyManagerContext, temporalModel, eventNotifier, delegate(JobHandle jobHandle)
            {
                jobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// The mirror of UndoAsync, stepping forward in the history.
        /// </summary>
        public void RedoAsync(Action onSuccess, Action<Exception> onError)
        {
            if (!IsCommandExecutable)
            {
                throw new InvalidOperationException();
            }

            var temporalModel = editingModel.CloneSpecificDeep();
            var eventNotifier = new AsyncEventNotifier();

            IsModifyingEditingModel = true;
            historyManager.RedoAsync(historyManagerContext, temporalModel, eventNotifier, delegate(JobHandle JobHandle)
            {
                JobHandle.Complete();

                ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(temporalModel, eventNotifier);
                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingEditingModel = false;
                onError(e);
            });
        }

        /// <summary>
        /// Allowed in any state except during an asynchronous edit. With noEventNotify the
        /// NullEventNotifier discards every notification, so listeners get no events and no update
        /// is marked.
        /// </summary>
        public void ClearHistory(bool noEventNotify = false)
        {
            if (IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var notifier = noEventNotify ? (IEventNotifier) new NullEventNotifier() : new SyncEventNotifier(this);
            historyManager.Clear(notifier);
        }

        /// <summary>
        /// Passes editingModel and the chosen notifier to the history manager's Flush;
        /// noEventNotify silences listeners just as in ClearHistory.
        /// </summary>
        public void FlushPendingHistory(bool noEventNotify = false)
        {
            if (IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var notifier = noEventNotify ? (IEventNotifier) new NullEventNotifier() : new SyncEventNotifier(this);
            historyManager.Flush(historyManagerContext, editingModel, notifier);
        }

        /// <summary>
        /// Cancels the most recent synchronous command against editingModel, with immediate
        /// notifications; the guard only rejects the call while an asynchronous edit is running.
        /// </summary>
        public void CancelLastSyncCommand()
        {
            if (IsModifyingEditingModel)
            {
                throw new InvalidOperationException();
            }

            var notifier = new SyncEventNotifier(this);
            historyManager.CancelLastSyncCommand(historyManagerContext, editingModel, notifier);
        }

        /// <summary>
        /// The flag is ignored; listeners read IsCommandExecutable and related properties from the
        /// context themselves.
        /// </summary>
        private void OnCommandExecutionStatusUpdated(bool isExecuting)
        {
            InvokeCommandExecutionStatusUpdated();
        }

        /// <summary>
        /// Copies one group from the committed model into the checking copy, synchronously. The
        /// needsUpdate output becomes MarkNeedsUpdate's avatar flag, so a general update is marked
        /// every time and an avatar update only when the copy reports one.
        /// </summary>
        public void PickTransferableGroupFromOriginalModel(string transferableGroupId)
        {
            if (!IsChecking || IsModifyingCheckingModel)
            {
                throw new InvalidOperationException();
            }

            bool needsUpdate;
            List<Transferable> transferables;
            List<TransferableGroup> transferableGroups;

            checkingModel.CopyAndReplaceTransferableGroup(model, transferableGroupId, out needsUpdate, out transferables, out transferableGroups);
            MarkNeedsUpdate(needsUpdate);
        }

        /// <summary>
        /// The same operation with editingModel as the source, so a picked group can be returned to
        /// its editing state.
        /// </summary>
        public void PickTransferableGroupFromEditingModel(string transferableGroupId)
        {
            if (!IsChecking || IsModifyingCheckingModel)
            {
                throw new InvalidOperationException();
            }

            bool needsUpdate;
            List<Transferable> transferables;
            List<TransferableGroup> transferableGroups;

            checkingModel.CopyAndReplaceTransferableGroup(editingModel, transferableGroupId, out needsUpdate, out transferables, out transferableGroups);
            MarkNeedsUpdate(needsUpdate);
        }
        
        /// <summary>
        /// Called after a group has been removed from a temporary checking model; it returns the
        /// group ids to load in its place, in order.
        /// </summary>
        public interface IFallbackTransferableGroupResolver
        {
            List<string> Resolve(Context context, Model model);
        }

        /// <summary>
        /// The shared environment handed to every history command: restoration and update info, the
        /// draw context, and a revision counter owned by this context.
        /// </summary>
        public sealed class HistoryManagerContext
        {
            public RestorationInfo RestorationInfo { get; }
            public AssetUpdateInfo UpdateInfo { get; }
            public RevisionCounter RevisionCounter { get; }
            
            /// <summary>
            /// This is the same instance exposed as Context.DrawContext, so commands and drawing
            /// code see one target.
            /// </summary>
            public DrawContext DrawContext { get; }

            public HistoryManagerContext(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, DrawContext drawContext)
            {
                RestorationInfo = restorationInfo;
                UpdateInfo = updateInfo;
                RevisionCounter = new RevisionCounter();
                DrawContext = drawContext;
            }
        }

        /// <summary>
        /// Removes a group from a clone of the checking copy, then loads the resolver's fallback
        /// groups one after another into that clone. The checking copy is replaced only if every
        /// load succeeds. Example: with fallbacks ["A", "B"], A loads and then B; if either reports
        /// needsUpdateAvatar, the final mark includes the avatar.
        /// </summary>
        public void RemoveTransferableGroupFromCheckingModel(string transferableGroupId,
            IFallbackTransferableGroupResolver resolver, Action onSuccess, Action<Exception> onError)
        {
            if (!IsChecking || IsModifyingCheckingModel)
            {
                throw new InvalidOperationException();
            }

            // The removal and the resolver run synchronously, before the flag is set, so
            // exceptions they throw go straight to the caller and leave checkingModel as it was.
            var temporalModel = checkingModel.CloneSpecificDeep();

            bool needsUpdateAvatar;
            List<Transferable> removedTransferables;
            List<TransferableGroup> removedTransferableGroups;
            temporalModel.RemoveTransferableGroup(transferableGroupId, out needsUpdateAvatar, out removedTransferables, out removedTransferableGroups);

            var fallbackTransferableIds = resolver.Resolve(this, temporalModel);
            
            IsModifyingCheckingModel = true;
            InvokePickingModelModificationStatusUpdated();

            // Each fallback is loaded into temporalModel with no removals, no fallbacks, no
            // preservation flags and null overwrites. Both failure callbacks do the same cleanup:
            // they reset the flag, notify listeners and pass the error on.
            CallbackCombinatorUtil.ExecuteSequentiallyAsync(fallbackTransferableIds, delegate(string fallbackTransferableGroupId, Action innerSuccess, Action<Exception> innerError)
            {
                temporalModel.LoadAndReplaceTransferableGroupAsync(RestorationInfo, UpdateInfo, fallbackTransferableGroupId, Enumerable.Empty<string>(), Enumerable.Empty<KeyValuePair<string, string>>(), false, false, null, DefaultStorageMigrator, delegate(Model.LoadAndReplaceTransferableGroupResult result)
                {
                    if (result.needsUpdateAvatar)
                    {
                        // The local variable gathers results across all loads; one load that needs
                        // an avatar update is enough to make the final mark include it.
                        needsUpdateAvatar = true;
                    }
                    innerSuccess();
                }, innerError);
            }, delegate
            {
                // The update is marked before the swap and the flag reset, so listeners that react
                // to the status event find the request already pending.
                MarkNeedsUpdate(needsUpdateAvatar);
                checkingModel = temporalModel;
                IsModifyingCheckingModel = false;
                InvokePickingModelModificationStatusUpdated();

                onSuccess();
            }, delegate(Exception e)
            {
                IsModifyingCheckingModel = false;
                InvokePickingModelModificationStatusUpdated();

                onError(e);
            }, delegate(Exception e)
            {
                IsModifyingCheckingModel = false;
                InvokePickingModelModificationStatusUpdated();

                onError(e);
            });
        }

        /// <summary>
        /// A request is outstanding while the last requested revision is newer than the last
        /// resolved one. Example: a mark at revision 5 is read, a new mark arrives at 6, then
        /// ResolveNeedsUpdate(5) runs; 6 &gt; 5, so an update is still needed.
        /// </summary>
        public bool NeedsUpdate
        {
            get { return _needsUpdateRequestedRevision > _needsUpdateResolvedRevision; }
        }

        private bool NeedsUpdateAvatar
        {
            get { return _needsUpdateAvatarRequestedRevision > _needsUpdateAvatarResolvedRevision; }
        }

        private bool NeedsUpdatePrioritized
        {
            get { return _needsUpdatePrioritizedRequestedRevision > _needsUpdatePrioritizedResolvedRevision; }
        }
        
        /// <summary>
        /// Gives the current revision as the resolving revision, so passing it back to
        /// ResolveNeedsUpdate acknowledges exactly the requests seen at this moment.
        /// </summary>
        public void GetNeedsUpdateStatus(out bool needsUpdate, out bool needsUpdateAvatar, out bool needsUpdatePrioritized, out long needsUpdateResolvingRevision)
        {
            needsUpdate = NeedsUpdate;
            needsUpdateAvatar = NeedsUpdateAvatar;
            needsUpdatePrioritized = NeedsUpdatePrioritized;
            needsUpdateResolvingRevision = _revision;
        }

        /// <summary>
        /// Every call bumps the shared revision and renews the general request; the avatar and
        /// prioritized requests are renewed only when their flags are true.
        /// </summary>
        public void MarkNeedsUpdate(bool updateAvatar = false, bool prioritized = false)
        {
            _revision++;
            _needsUpdateRequestedRevision = _revision;
            if (updateAvatar)
            {
                _needsUpdateAvatarRequestedRevision = _revision;
            }
            if (prioritized)
            {
                _needsUpdatePrioritizedRequestedRevision = _revision;
            }
        }

        /// <summary>
        /// Math.Max stops an older resolve from moving the resolved revisions back. All three are
        /// resolved together: after Mark(true) at 3, Mark() at 4 and Resolve(4), the avatar request
        /// from revision 3 is cleared too.
        /// </summary>
        public void ResolveNeedsUpdate(long needsUpdateResolvingRevision)
        {
            _needsUpdateResolvedRevision = Math.Max(_needsUpdateResolvedRevision, needsUpdateResolvingRevision);
            _needsUpdateAvatarResolvedRevision = Math.Max(_needsUpdateAvatarResolvedRevision, needsUpdateResolvingRevision);
            _needsUpdatePrioritizedResolvedRevision = Math.Max(_needsUpdatePrioritizedResolvedRevision, needsUpdateResolvingRevision);
        }

        /// <summary>
        /// Listeners must not add or remove listeners from inside a callback, because List
        /// enumeration throws when the list changes during a foreach.
        /// </summary>
        private void InvokeHistoryStatusUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnHistoryStatusUpdated(this);
                }
            }
        }

        private void InvokeTranferableGroupListUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnTransferableGroupListUpdated(this);
                }
            }
        }

        private void InvokeTranferableGroupParameterUpdated(string transferableGroupId)
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnTransferableGroupParameterUpdated(this, transferableGroupId);
                }
            }
        }

        private void InvokeCommandExecutionStatusUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnCommandExecutionStatusUpdated(this);
                }
            }
        }

        private void InvokeEditingModelModificationStatusUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnEditingModelModificationStatusUpdated(this);
                }
            }
        }

        private void InvokePickingModelModificationStatusUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnPickingModelModificationStatusUpdated(this);
                }
            }
        }

        private void InvokeTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnTransferableContentUpdated(this, transferableId, type, eventArgs);
                }
            }
        }

        private void InvokeBaseContentUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnBaseContentUpdated(this);
                }
            }
        }

        private void InvokeDrawContextUpdated()
        {
            foreach (var eventListener in eventListeners)
            {
                if (!eventListener.Disposed)
                {
                    eventListener.OnDrawContextUpdated(this);
                }
            }
        }

        /// <summary>
        /// Starts at 0 and only increases, by one per MarkNeedsUpdate call. It stamps every request
        /// and is handed out as the resolving revision.
        /// </summary>
        private long _revision;
        private long _needsUpdateRequestedRevision;
        private long _needsUpdateResolvedRevision;
        private long _needsUpdateAvatarRequestedRevision;
        private long _needsUpdateAvatarResolvedRevision;
        private long _needsUpdatePrioritizedRequestedRevision;
        private long _needsUpdatePrioritizedResolvedRevision;

        /// <summary>
        /// editingModel is swapped in first, then the flag is cleared, which fires the modification
        /// event, and then the buffered notifications are replayed, so every listener sees the new
        /// model.
        /// </summary>
        private void ApplyAsyncEditionToEditingModelAndUnsetModifyFlag(Model temporalModel, AsyncEventNotifier eventNotifier)
        {
            editingModel = temporalModel;
            IsModifyingEditingModel = false;
            ApplyAsyncEventNotifier(eventNotifier);
        }

        /// <summary>
        /// The checking-model counterpart: it swaps in the clone, clears IsModifyingCheckingModel
        /// without raising the picking event, and replays the buffered notifications.
        /// </summary>
        private void ApplyAsyncEditionToCheckingModelAndUnsetModifyFlag(Model temporalModel, AsyncEventNotifier eventNotifier)
        {
            checkingModel = temporalModel;
            IsModifyingCheckingModel = false;
            ApplyAsyncEventNotifier(eventNotifier);
        }

        /// <summary>
        /// Replays buffered notifications in a fixed order: update mark, history status, group
        /// list, parameter updates in recorded order, content updates, then base content. This
        /// differs from the synchronous path, which notifies in call order.
        /// </summary>
        private void ApplyAsyncEventNotifier(AsyncEventNotifier eventNotifier)
        {
            if (eventNotifier.NeedsUpdate || eventNotifier.NeedsUpdateAvatar)
            {
                // The avatar and prioritized flags have been OR-ed over every NotifyNeedsUpdate
                // call made during the job, so a single mark covers all of them.
                MarkNeedsUpdate(eventNotifier.NeedsUpdateAvatar, eventNotifier.NeedsUpdatePrioritized);
            }
            if (eventNotifier.HistoryStatusUpdated)
            {
                InvokeHistoryStatusUpdated();
            }
            if (eventNotifier.TransferableGroupListUpdated)
            {
                InvokeTranferableGroupListUpdated();
            }
            foreach (var transferableGroupId in eventNotifier.ParameterUpdatedTransferableGroupIds)
            {
                InvokeTranferableGroupParameterUpdated(transferableGroupId);
            }
            foreach (var updatedTransferableContent in eventNotifier.UpdatedTransferableContents)
            {
                InvokeTransferableContentUpdated(updatedTransferableContent.transferableId, updatedTransferableContent.type, updatedTransferableContent.eventArgs);
            }
            if (eventNotifier.BaseContentUpdated)
            {
                InvokeBaseContentUpdated();
            }
        }

        /// <summary>
        /// Swallows every notification; ClearHistory and FlushPendingHistory use it when
        /// noEventNotify is set.
        /// </summary>
        private sealed class NullEventNotifier : IEventNotifier
        {
            public void NotifyNeedsUpdate(bool updateAvatar = false, bool prioritized = false)
            {
            }

            public void NotifyHistoryStatusUpdated()
            {
            }

            public void NotifyTransferableGroupListUpdated()
            {
            }

            public void NotifyTransferableGroupParameterUpdated(string transferableGroupId)
            {
            }

            public void NotifyTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
            {
            }

            public void NotifyBaseContentUpdated()
            {
            }
        }

        /// <summary>
        /// Forwards each notification to the owning context immediately, so listeners and update
        /// marks follow along during synchronous commands.
        /// </summary>
        private sealed class SyncEventNotifier : IEventNotifier
        {
            private Context context;

            public SyncEventNotifier(Context context)
            {
                this.context = context;
            }

            public void NotifyNeedsUpdate(bool updateAvatar = false, bool prioritized = false)
            {
                context.MarkNeedsUpdate(updateAvatar, prioritized);
            }

            public void NotifyHistoryStatusUpdated()
            {
                context.InvokeHistoryStatusUpdated();
            }

            public void NotifyTransferableGroupListUpdated()
            {
                context.InvokeTranferableGroupListUpdated();
            }

            public void NotifyTransferableGroupParameterUpdated(string transferableGroupId)
            {
                context.InvokeTranferableGroupParameterUpdated(transferableGroupId);
            }

            public void NotifyTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
            {
                context.InvokeTransferableContentUpdated(transferableId, type, eventArgs);
            }

            public void NotifyBaseContentUpdated()
            {
                context.InvokeBaseContentUpdated();
            }
        }

        /// <summary>
        /// Records notifications during an asynchronous job without touching the context;
        /// ApplyAsyncEventNotifier replays them after a successful swap, and on failure they are
        /// dropped.
        /// </summary>
        private sealed class AsyncEventNotifier : IEventNotifier
        {
            public bool NeedsUpdate { get; private set; }
            public bool NeedsUpdateAvatar { get; private set; }
            public bool NeedsUpdatePrioritized { get; private set; }
            public bool HistoryStatusUpdated { get; private set; }
            public bool TransferableGroupListUpdated { get; private set; }
            private List<string> parameterUpdatedTransferableGroupIds;
            /// <summary>
            /// Keeps duplicates and call order, so a group reported twice gets two parameter events
            /// on replay.
            /// </summary>
            public IEnumerable<string> ParameterUpdatedTransferableGroupIds { get { return parameterUpdatedTransferableGroupIds; } }

            /// <summary>
            /// Keeps the three arguments of one content-update notification until they are
            /// replayed.
            /// </summary>
            public sealed class TransferableContent
            {
                public readonly string transferableId;
                public readonly TransferableContentType type;
                public readonly ITransferableContentUpdatedEventArgs eventArgs;

                public TransferableContent(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
                {
                    this.transferableId = transferableId;
                    this.type = type;
                    this.eventArgs = eventArgs;
                }
            }

            private List<TransferableContent> updatedTransferableContents;
            public IEnumerable<TransferableContent> UpdatedTransferableContents { get { return updatedTransferableContents; } }
            public bool BaseContentUpdated { get; private set; }

            /// <summary>
            /// NeedsUpdatePrioritized is not set here; as an auto-property it starts out false by
            /// default.
            /// </summary>
            public AsyncEventNotifier()
            {
                NeedsUpdate = false;
                NeedsUpdateAvatar = false;
                HistoryStatusUpdated = false;
                TransferableGroupListUpdated = false;
                parameterUpdatedTransferableGroupIds = new List<string>();
                updatedTransferableContents = new List<TransferableContent>();
                BaseContentUpdated = false;
            }

            public void NotifyNeedsUpdate(bool updateAvatar = false, bool prioritized = false)
            {
                NeedsUpdate = true;
                // The flags only ever turn on: Notify(true, false) followed by Notify(false, true)
                // leaves both the avatar and prioritized flags true, and NeedsUpdate is set on
                // every call.
                NeedsUpdateAvatar |= updateAvatar;
                NeedsUpdatePrioritized |= prioritized;
            }

            public void NotifyHistoryStatusUpdated()
            {
                HistoryStatusUpdated = true;
            }

            public void NotifyTransferableGroupListUpdated()
            {
                TransferableGroupListUpdated = true;
            }

            public void NotifyTransferableGroupParameterUpdated(string transferableGroupId)
            {
                parameterUpdatedTransferableGroupIds.Add(transferableGroupId);
            }

            public void NotifyTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
            {
                // Each content notification is stored as one entry, duplicates included, and
                // replayed in the same order.
                updatedTransferableContents.Add(new TransferableContent(transferableId, type, eventArgs));
            }

            public void NotifyBaseContentUpdated()
            {
                BaseContentUpdated = true;
            }
        }

        /// <summary>
        /// The channel through which history commands report their effects; the implementation
        /// chosen decides whether the reports are delivered immediately, buffered or dropped.
        /// </summary>
        public interface IEventNotifier
        {
            void NotifyNeedsUpdate(bool updateAvatar = false, bool prioritized = false);
            void NotifyHistoryStatusUpdated();
            void NotifyTransferableGroupListUpdated();
            void NotifyTransferableGroupParameterUpdated(string transferableGroupId);
            void NotifyBaseContentUpdated();
            /// <summary>
            /// By default, a content update carries TransferableContentType.Anything and no event
            /// arguments.
            /// </summary>
            void NotifyTransferableContentUpdated(string transferableId, TransferableContentType type = TransferableContentType.Anything, ITransferableContentUpdatedEventArgs eventArgs = null);
        }

        /// <summary>
        /// Pending history is flushed against editingModel before the target is bound, so the draw
        /// target is set on a model with no outstanding history work. A general update, without the
        /// avatar, is then marked and listeners are told.
        /// </summary>
        public void SetDrawTarget(EditableImagePath path, UnresolvedMesh mesh)
        {
            if (!IsEditing)
            {
                throw new InvalidOperationException();
            }

            historyManager.Flush(historyManagerContext, editingModel, new SyncEventNotifier(this));

            DrawContext.SetTarget(editingModel, path, mesh);

            MarkNeedsUpdate();
            InvokeDrawContextUpdated();
        }

        /// <summary>
        /// Works in any state; pending history is flushed only while editing, since the editing
        /// copy exists only then.
        /// </summary>
        public void ClearDrawTarget()
        {
            if (IsEditing)
            {
                historyManager.Flush(historyManagerContext, editingModel, new SyncEventNotifier(this));
            }

            DrawContext.ClearTarget();

            MarkNeedsUpdate();
            InvokeDrawContextUpdated();
        }

        /// <summary>
        /// Does nothing when no draw target is set, so callers can update the viewport without
        /// checking first.
        /// </summary>
        public void SetDrawViewport(BitmapSize viewportSize, Matrix4x4 vp)
        {
            if (!DrawContext.IsTargetSet)
            {
                return;
            }

            DrawContext.Target.SetViewport(viewportSize, vp);
        }


        /// <summary>
        /// Renders the current target on every call and returns a single override keyed by the
        /// target's transferable id and image id; with no target it returns an empty array.
        /// </summary>
        public KeyValuePair<AssociatedId<string>, GraphImageBuilder.ImageOverride>[] GetImageOverrides()
        {
            if (!DrawContext.IsTargetSet)
            {
                return new KeyValuePair<AssociatedId<string>, GraphImageBuilder.ImageOverride>[0];
            }

            DrawContext.Target.Render();

            var path = DrawContext.Target.editableImagePath;
            var transferableId = path.TransferableId;
            var imageId = path.ImageId;

            return new[]
            {
                new KeyValuePair<AssociatedId<string>, GraphImageBuilder.ImageOverride>(
                new AssociatedId<string>(transferableId, imageId),
                new GraphImageBuilder.ImageOverride(imageId, DrawContext.Target.RenderedTexture))
            };
        }
    }
}
