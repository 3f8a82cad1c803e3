/*
 * Adapts older-style undoable editing commands to the history system's sync and async command
 * interfaces, and defines concrete hair, bone and transferable-loading commands on top of them.
 * The two legacy bases pull RestorationInfo and UpdateInfo out of HistoryManagerContext, forward
 * to protected abstract methods, OR each run's effect flag into HadEffect, and hand back default
 * job handles. The multi-transferable base deep-clones its transferables before the first roll
 * forward, lets a subclass edit the live model objects, and then clones the result. Later redo and
 * undo reassign fresh clones of those snapshots, with assets updated and restored first. The
 * load-and-replace command instead keeps what the model removed in a memento, so rollback can put
 * it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.Editing.History.Command {
    /// <summary>
    /// Snapshot-based undo for a fixed set of transferables: RollForwardSync must run at least once
    /// before RollBackSync, because the snapshots only exist after the first roll forward.
    /// </summary>
    public abstract class EasyMultipleTransferablesModificationSyncCommandBase : LegacySyncCommandBase {
        /// <summary>
        /// Duplicates are dropped in order of first appearance, so ids ["a","b","a"] become
        /// ["a","b"]; each transferable is therefore cloned, notified and marked once.
        /// </summary>
        protected readonly string[] transferableIds;
        /// <summary>
        /// Deep clones taken just before the first modification; null until then, and never
        /// overwritten afterwards, so every undo returns to the same pre-edit state.
        /// </summary>
        Dictionary<string, CyveZo.Common.TransferableTypes.Transferable> oldTransferables;
        /// <summary>
        /// Deep clones taken right after the first modification; a later roll forward reassigns
        /// copies of these instead of running ModifyTransferable again.
        /// </summary>
        Dictionary<string, CyveZo.Common.TransferableTypes.Transferable> newTransferables;
        /// <summary>
        /// Not readonly: MarkTransferableUpdatedSinceLastRevisionManually can switch it on, and
        /// from then on undo and redo also mark the ids.
        /// </summary>
        bool needsMarkUpdatedSinceLastRevision;
        /// <summary>
        /// Receives the model's own transferable instances keyed by id, not copies, so edits made
        /// here land directly in the model; the return value is reported only on the first roll
        /// forward.
        /// </summary>
        protected abstract bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, IReadOnlyDictionary<string, CyveZo.Common.TransferableTypes.Transferable> transferables);
        protected EasyMultipleTransferablesModificationSyncCommandBase (System.Collections.Generic.IEnumerable<string> transferableIds, bool needsMarkUpdatedSinceLastRevision) {
            this.transferableIds = transferableIds.Distinct().ToArray();
            this.needsMarkUpdatedSinceLastRevision = needsMarkUpdatedSinceLastRevision;
        }
        /// <summary>
        /// Each stored snapshot is cloned again before assignment, so the stored copy stays
        /// untouched by later edits to the model and undo can be repeated any number of times.
        /// </summary>
        protected override void RollBackSync (CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            // Undo before any roll forward has no pre-edit state to go back to.
            if (oldTransferables == null) {
                throw new InvalidOperationException();
            }
            foreach (var pair in oldTransferables) {
                var transferable = pair.Value.CloneSpecificDeep();
                // Assets are refreshed with the current update info first and then restored, so a
                // snapshot taken earlier can be placed back with current asset data.
                transferable.UpdateAssets(updateInfo);
                transferable.RestoreAssets(restorationInfo);
                model.UnsafeManuallyAssignTransferables(new[] { transferable });
            }
            // Marking runs only after every snapshot has been reassigned.
            if (needsMarkUpdatedSinceLastRevision) {
                foreach (var id in transferableIds) {
                    model.MarkTransferableUpdatedSinceLastRevision(id);
                }
            }
            NotifyEvents(eventNotifier);
        }
        /// <summary>
        /// The first call runs the subclass edit and records before and after snapshots; every
        /// later call (redo) only replays the after snapshot.
        /// </summary>
        protected override bool RollForwardSync (CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            // Taken only once, so a redo does not overwrite the pre-edit state with already-edited
            // data.
            if (oldTransferables == null) {
                oldTransferables = new Dictionary<string, CyveZo.Common.TransferableTypes.Transferable>();
                foreach (var id in transferableIds) {
                    oldTransferables[id] = model.Transferables[id].CloneSpecificDeep();
                }
            }
            var hadEffect = false;
            if (newTransferables == null) {
                // Maps ids to live model instances rather than clones, which is why
                // ModifyTransferable changes the model itself.
                var transferables = transferableIds.ToDictionary(transferableId => transferableId, transferableId => model.Transferables[transferableId]);
                hadEffect = ModifyTransferable(restorationInfo, updateInfo, model, transferables);
                // Cloned after the edit so that later changes to the live objects cannot alter
                // what redo restores.
                newTransferables = transferables.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep());
            } else {
                // In this replay branch hadEffect stays false, so a redo reports no effect.
                foreach (var pair in newTransferables) {
                    var transferable = pair.Value.CloneSpecificDeep();
                    transferable.UpdateAssets(updateInfo);
                    transferable.RestoreAssets(restorationInfo);
                    model.UnsafeManuallyAssignTransferables(new[] { transferable });
                }
            }
            if (needsMarkUpdatedSinceLastRevision) {
                foreach (var id in transferableIds) {
                    model.MarkTransferableUpdatedSinceLastRevision(id);
                }
            }
            NotifyEvents(eventNotifier);
            return hadEffect;
        }
        /// <summary>
        /// Sends one needs-update notification, then one content-updated notification per distinct
        /// id, with the content type set to Anything.
        /// </summary>
        void NotifyEvents (CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            eventNotifier.NotifyNeedsUpdate(true, false);
            foreach (var id in transferableIds) {
                eventNotifier.NotifyTransferableContentUpdated(id, TransferableContentType.Anything, null);
            }
        }
        /// <summary>
        /// Commands of this kind never merge, so MergeAndRollForwardSync is not expected to be
        /// reached.
        /// </summary>
        protected override bool IsMergableWith (CyveZo.Editing.History.Command.LegacySyncCommandBase command) {
            return false;
        }
        protected override bool MergeAndRollForwardSync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Editing.History.Command.LegacySyncCommandBase command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            throw new InvalidOperationException();
        }
        /// <summary>
        /// For subclasses that passed false to the constructor but decide during an edit that
        /// marking is needed: it marks now and sets the flag, so later undo and redo mark too.
        /// </summary>
        protected void MarkTransferableUpdatedSinceLastRevisionManually (CyveZo.Common.SpecificTypes.Model model) {
            needsMarkUpdatedSinceLastRevision = true;
            foreach (var id in transferableIds) {
                model.MarkTransferableUpdatedSinceLastRevision(id);
            }
        }
    }
    /// <summary>
    /// Narrows the multi-transferable base to one id, so subclasses get a single transferable
    /// instead of a dictionary.
    /// </summary>
    public abstract class EasyTransferableModificationSyncCommandBase : EasyMultipleTransferablesModificationSyncCommandBase {
        protected readonly string transferableId;
        protected abstract bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Common.TransferableTypes.Transferable transferable);
        /// <summary>
        /// The base receives a one-element id array, so its snapshot dictionaries hold exactly this
        /// one entry.
        /// </summary>
        protected EasyTransferableModificationSyncCommandBase (string transferableId, bool needsMarkUpdatedSinceLastRevision) : base(new[] { transferableId }, needsMarkUpdatedSinceLastRevision) {
            this.transferableId = transferableId;
        }
        /// <summary>
        /// The dictionary is built from this command's own id list, so the lookup by transferableId
        /// always finds the entry.
        /// </summary>
        protected override bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, System.Collections.Generic.IReadOnlyDictionary<string, CyveZo.Common.TransferableTypes.Transferable> transferables) {
            return ModifyTransferable(restorationInfo, updateInfo, model, transferables[transferableId]);
        }
    }
    /// <summary>
    /// Flips a single brush hair group inside the transferable named by the path.
    /// </summary>
    public sealed class FlipBrushHairGroupCommand : EasyTransferableModificationSyncCommandBase {
        readonly CyveZo.Common.SpecificTypes.BrushHairGroupPath brushHairGroupPath;
        /// <summary>
        /// Passes true, so every run also marks the transferable as updated since the last
        /// revision.
        /// </summary>
        public FlipBrushHairGroupCommand(CyveZo.Common.SpecificTypes.BrushHairGroupPath brushHairGroupPath) : base(brushHairGroupPath.TransferableId, true) {
            this.brushHairGroupPath = brushHairGroupPath;
        }
        protected override bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Common.TransferableTypes.Transferable transferable) {
            // The group is looked up by HairGroupId directly on the live transferable passed in.
            transferable.Collection.Addition.Hair.HairGroups[brushHairGroupPath.HairGroupId].BrushHairGroup.Flip();
            return true;
        }
        public override string ToString() {
            return string.Format("{0} ({1})", GetType(), brushHairGroupPath);
        }
    }
    public sealed class FlipBrushHairStrandCommand : EasyTransferableModificationSyncCommandBase {
        readonly CyveZo.Common.SpecificTypes.BrushHairStrandPath brushHairStrandPath;
        public FlipBrushHairStrandCommand(CyveZo.Common.SpecificTypes.BrushHairStrandPath brushHairStrandPath) : base(brushHairStrandPath.TransferableId, true) {
            this.brushHairStrandPath = brushHairStrandPath;
        }
        protected override bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Common.TransferableTypes.Transferable transferable) {
            // The group and strand are resolved through the model; the group's guide becomes a
            // generalized cylinder, which the strand flip uses together with the group's hair
            // parameter set.
            var brushHairGroup = model.GetBrushHairGroup(brushHairStrandPath.HairGroupPath);
            var generalizedCylinder = brushHairGroup.Guide.GenerateGeneralizedCylinder();
            model.GetBrushHairStrand(brushHairStrandPath).Flip(generalizedCylinder, brushHairGroup.ParameterSet.HairParameterSet);
            return true;
        }
        public override string ToString() {
            return string.Format("{0} ({1})", GetType(), brushHairStrandPath);
        }
    }
    /// <summary>
    /// Replaces all hair bone groups of a transferable with newly generated ones, adding one
    /// skeleton per group.
    /// </summary>
    public sealed class GenerateHairBoneGroupCommand : EasyTransferableModificationSyncCommandBase {
        readonly CyveZo.Common.Algorithm.HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo;
        readonly int groupCount;
        readonly float edge;
        public GenerateHairBoneGroupCommand(string transferableId, CyveZo.Common.Algorithm.HairBoneGenerationUtil.ParameterGenerationInfo parameterGenerationInfo, int groupCount, float edge) : base(transferableId, true) {
            this.parameterGenerationInfo = parameterGenerationInfo;
            this.groupCount = groupCount;
            this.edge = edge;
        }
        protected override bool ModifyTransferable(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Common.TransferableTypes.Transferable transferable) {
            var collection = transferable.Collection;
            // The hair-id-to-path map is built before the existing bone groups are cleared.
            var hairIdToHairStrandPath = transferable.Collection.Addition.Hair.GetHairIdToHairStrandPathDictionary(transferableId);
            // Each value of the result is one collection of hair ids, and each collection becomes
            // one bone group below.
            var groups = new CyveZo.Common.Algorithm.HairBoneGroupGenerator().Generate(transferable, groupCount, edge);
            collection.Addition.Hair.HairBoneGroups.Clear();
            foreach (var hairIds in groups.Values) {
                // New ids are made only on the first roll forward; redo replays the stored
                // snapshot, so the ids stay the same across undo and redo.
                var boneGroupId = Guid.NewGuid().ToString("N");
                var skeletonId = Guid.NewGuid().ToString("N");
                // Keeps only hairs whose group and strand both resolve and which have at least two
                // control points; for example, hair ids [h1,h2,h3] with h2 having one point give
                // HairIds [h1,h3].
                var axisHintHairs = hairIds
                    .Select(hairId => hairIdToHairStrandPath[hairId])
                    .Select(path => new CyveZo.Common.Algorithm.HairBoneGenerationUtil.AxisHintHair(model.GetHairGroup(path.HairGroupPath), model.GetHairStrand(path)))
                    .Where(x => x.hairStrand != null && x.hairGroup != null)
                    .Where(x => x.hairStrand.ControlPoints.Count > 1)
                    .ToList();
                // Every generated group starts from the same fixed defaults; the hairs kept by the
                // filter serve both as members and as axis hints.
                var hairBoneGroup = new CyveZo.Common.SpecificTypes.HairBoneGroup {
                    Id = boneGroupId,
                    Name = new CyveZo.Protobuf.LocalizedString { UserDefinedString = "Bone Group" },
                    AdditionalSkeletonId = skeletonId,
                    HairIds = axisHintHairs.Select(p => p.hairStrand.Id).ToList(),
                    AxisHintHairIds = axisHintHairs.Select(p => p.hairStrand.Id).ToList(),
                    BoneCount = 4,
                    SpringRootRate = 0.25f,
                    VRMSpringBoneStiffness = 0.4f,
                    VRMSpringBoneGravity = 0f,
                    VRMSpringBoneColliderRadius = 0.01f,
                    WeightAnchorPoints = new List<UnityEngine.Vector3>(),
                };
                CyveZo.Common.Types.UnresolvedSkeleton skeleton;
                // Builds the joints for the group under the given head bone id and returns the new
                // skeleton through the out parameter.
                CyveZo.Common.Algorithm.HairBoneGenerationUtil.GenerateJointsAutomatically(
                    hairBoneGroup,
                    new CyveZo.Common.Types.UnresolvedBoneId("J_Bip_C_Head"),
                    CyveZo.Common.Algorithm.HairBoneGenerationUtil.HairBoneGenerateMode.Auto,
                    axisHintHairs,
                    boneGroupId,
                    parameterGenerationInfo,
                    out skeleton);
                // The skeleton is stored under the same id set in AdditionalSkeletonId, which
                // links the group to its skeleton.
                collection.Addition.Skeleton.Skeletons.Add(skeletonId, skeleton);
                collection.Addition.Hair.HairBoneGroups.AddLast(hairBoneGroup.Id, hairBoneGroup);
            }
            // Reports an effect even when the generator returned no groups and the only change was
            // clearing the existing ones.
            return true;
        }
    }
    /// <summary>
    /// Immutable bundle of a point's position, normal and UV; all fields are set only by the
    /// constructor.
    /// </summary>
    public struct HairGuidePoint {
        public readonly UnityEngine.Vector3 position;
        public readonly UnityEngine.Vector3 normal;
        public readonly UnityEngine.Vector2 uv;
        public HairGuidePoint(UnityEngine.Vector3 position, UnityEngine.Vector3 normal, UnityEngine.Vector2 uv) {
            this.position = position;
            this.normal = normal;
            this.uv = uv;
        }
    }
    /// <summary>
    /// This class used to be the precursor of `ISyncCommand` and `IAsyncCommand`.
    /// Though the `ISyncCommand` and `IAsyncCommand` has totally different API from the precursor
    /// (e.g., the precursor uses `bool needsUpdate` while those use `IEventNotifier eventNotifer`),
    /// this class helps to port the old operations to the new API.
    /// </summary>
    public abstract class LegacyAsyncCommandBase : CyveZo.Editing.History.Command.IAsyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model>, IDisposable {
        /// <summary>
        /// Each run's result is ORed in, so once true it stays true; rollback never clears it.
        /// </summary>
        public bool HadEffect { get; private set; }
        protected LegacyAsyncCommandBase() {
        }
        protected abstract void RollBackAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError);
        protected abstract void RollForwardAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError);
        protected abstract bool IsMergableWith(CyveZo.Editing.History.Command.LegacyAsyncCommandBase command);
        protected abstract void MergeAndRollForwardAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Editing.History.Command.LegacyAsyncCommandBase command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError);
        public void Dispose() {
        }
        /// <summary>
        /// Completion is reported through callbacks; the job handle passed on is always default, as
        /// no job is scheduled here.
        /// </summary>
        public void ExecuteAsync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError) {
            RollForwardAsync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier, hadEffect => {
                HadEffect |= hadEffect;
                onSuccess(default(Unity.Jobs.JobHandle));
            }, onError);
        }
        /// <summary>
        /// Commands that do not derive from this base never merge with legacy async commands.
        /// </summary>
        public bool IsMergableWith(CyveZo.Editing.History.Command.IAsyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> command) {
            var legacyCommand = command as LegacyAsyncCommandBase;
            return legacyCommand != null && IsMergableWith(legacyCommand);
        }
        /// <summary>
        /// The cast assumes IsMergableWith was checked first; only RestorationInfo is forwarded
        /// here, not UpdateInfo.
        /// </summary>
        public void MergeAndExecuteAsync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Editing.History.Command.IAsyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError) {
            MergeAndRollForwardAsync(context.RestorationInfo, (LegacyAsyncCommandBase)command, model, eventNotifier, hadEffect => {
                HadEffect |= hadEffect;
                onSuccess(default(Unity.Jobs.JobHandle));
            }, onError);
        }
        /// <summary>
        /// Rollback reports success without touching HadEffect.
        /// </summary>
        public void RollBackAsync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError) {
            RollBackAsync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier, () => {
                onSuccess(default(Unity.Jobs.JobHandle));
            }, onError);
        }
        /// <summary>
        /// Redo goes through the same path as ExecuteAsync, so a redo that reports an effect also
        /// sets HadEffect.
        /// </summary>
        public void RollForwardAsync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError) {
            RollForwardAsync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier, hadEffect => {
                HadEffect |= hadEffect;
                onSuccess(default(Unity.Jobs.JobHandle));
            }, onError);
        }
        public void Flush(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
        }
    }
    /// <summary>
    /// This class used to be the precursor of `ISyncCommand` and `IAsyncCommand`.
    /// Though the `ISyncCommand` and `IAsyncCommand` has totally different API from the precursor
    /// (e.g., the precursor uses `bool needsUpdate` while those use `IEventNotifer eventNotifer`),
    /// this class helps to port the old operations to the new API.
    /// </summary>
    public abstract class LegacySyncCommandBase : CyveZo.Editing.History.Command.ISyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model>, IDisposable {
        /// <summary>
        /// Set only by ExecuteSync and MergeAndExecuteSync; plain redo through RollForwardSync
        /// leaves it unchanged.
        /// </summary>
        public bool HadEffect { get; private set; }
        protected LegacySyncCommandBase() {
        }
        protected abstract void RollBackSync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier);
        /// <summary>
        /// Returns true if it had effect.
        /// </summary>
        protected abstract bool RollForwardSync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier);
        protected abstract bool IsMergableWith(CyveZo.Editing.History.Command.LegacySyncCommandBase command);
        /// <summary>
        /// Returns true if it had effect.
        /// </summary>
        protected abstract bool MergeAndRollForwardSync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Editing.History.Command.LegacySyncCommandBase command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier);
        public void Dispose() {
        }
        public Unity.Jobs.JobHandle ExecuteSync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            // Runs synchronously and returns a default handle, because no job is scheduled.
            HadEffect |= RollForwardSync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier);
            return default(Unity.Jobs.JobHandle);
        }
        public bool IsMergableWith(CyveZo.Editing.History.Command.ISyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> command) {
            var legacyCommand = command as LegacySyncCommandBase;
            return legacyCommand != null && IsMergableWith(legacyCommand);
        }
        /// <summary>
        /// Dependent sync commands never merge with legacy sync commands, which makes the matching
        /// MergeAndExecuteSync overload unreachable through this check.
        /// </summary>
        public bool IsMergableWith(CyveZo.Editing.History.Command.IDependentSyncCommand command) {
            return false;
        }
        /// <summary>
        /// The cast assumes IsMergableWith returned true for this command.
        /// </summary>
        public Unity.Jobs.JobHandle MergeAndExecuteSync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Editing.History.Command.ISyncCommand<CyveZo.Editing.Context.HistoryManagerContext, CyveZo.Common.SpecificTypes.Model> command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            HadEffect |= MergeAndRollForwardSync(context.RestorationInfo, (LegacySyncCommandBase)command, model, eventNotifier);
            return default(Unity.Jobs.JobHandle);
        }
        public Unity.Jobs.JobHandle MergeAndExecuteSync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Editing.History.Command.IDependentSyncCommand command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            throw new InvalidOperationException();
        }
        public Unity.Jobs.JobHandle RollBackSync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            RollBackSync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier);
            return default(Unity.Jobs.JobHandle);
        }
        /// <summary>
        /// Unlike ExecuteSync, the effect result is discarded here.
        /// </summary>
        public Unity.Jobs.JobHandle RollForwardSync(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
            RollForwardSync(context.RestorationInfo, context.UpdateInfo, model, eventNotifier);
            return default(Unity.Jobs.JobHandle);
        }
        /// <summary>
        /// Empty by default; virtual so that subclasses can add flush work.
        /// </summary>
        public virtual void Flush(CyveZo.Editing.Context.HistoryManagerContext context, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier) {
        }
    }
    /// <summary>
    /// Reloads one transferable through the model, which can remove other transferables and groups;
    /// those are kept so that undo can put them back.
    /// </summary>
    public sealed class LoadAndReplaceTransferableCommand : LegacyAsyncCommandBase {
        string transferableId;
        /// <summary>
        /// Null until the first successful roll forward; from then on it holds what the first load
        /// removed.
        /// </summary>
        CyveZo.Editing.History.Command.LoadAndReplaceTransferableCommand.Memento memento;
        sealed class Memento {
            public bool needsUpdateAvatar;
            public System.Collections.Generic.List<CyveZo.Common.TransferableTypes.Transferable> removedTransferable;
            public System.Collections.Generic.List<CyveZo.Common.TransferableTypes.TransferableGroup> removedTransferableGroup;
        }
        public LoadAndReplaceTransferableCommand(string transferableId) {
            this.transferableId = transferableId;
            memento = null;
        }
        /// <summary>
        /// Removes the loaded transferable, puts back the replaced transferables and groups, and
        /// normalizes the group list; any exception goes to onError instead of propagating.
        /// </summary>
        protected override void RollBackAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError) {
            try {
                if (memento == null) {
                    throw new InvalidOperationException();
                }
                model.UnsafeManuallyRemoveTransferables(new[] { transferableId });
                model.UnsafeManuallyReplaceTransferables(memento.removedTransferable);
                model.UnsafeManuallyAddTransferableGroups(memento.removedTransferableGroup);
                // Runs after the groups are re-added, so normalization sees the restored group
                // list.
                model.UnsafeManuallyNormalizeTransferableGroup();
                // Uses the avatar flag recorded on the first load, because rollback does not load
                // again.
                eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar, false);
                eventNotifier.NotifyTransferableGroupListUpdated();
                onSuccess();
            } catch (Exception e) {
                onError(e);
            }
        }
        /// <summary>
        /// Loads again on every roll forward, including redo, but only the first run's removals are
        /// kept in the memento.
        /// </summary>
        protected override void RollForwardAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Common.AssetTypes.AssetUpdateInfo updateInfo, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError) {
            try {
                bool needsUpdateAvatar;
                List<CyveZo.Common.TransferableTypes.Transferable> removedTransferable;
                List<CyveZo.Common.TransferableTypes.TransferableGroup> removedTransferableGroup;
                model.LoadAndReplaceTransferable(restorationInfo, updateInfo, transferableId, out needsUpdateAvatar, out removedTransferable, out removedTransferableGroup);
                if (memento == null) {
                    memento = new Memento {
                        needsUpdateAvatar = needsUpdateAvatar,
                        removedTransferable = removedTransferable,
                        removedTransferableGroup = removedTransferableGroup,
                    };
                }
                // Uses the flag from this run's load, not the stored one.
                eventNotifier.NotifyNeedsUpdate(needsUpdateAvatar, false);
                eventNotifier.NotifyTransferableGroupListUpdated();
                // Always reports an effect once the load has finished without an exception.
                onSuccess(true);
            } catch (Exception e) {
                onError(e);
            }
        }
        protected override bool IsMergableWith(CyveZo.Editing.History.Command.LegacyAsyncCommandBase command) {
            return false;
        }
        /// <summary>
        /// Reports the error through the callback instead of throwing, which keeps errors on the
        /// async error path.
        /// </summary>
        protected override void MergeAndRollForwardAsync(CyveZo.Restorable.RestorationInfo restorationInfo, CyveZo.Editing.History.Command.LegacyAsyncCommandBase command, CyveZo.Common.SpecificTypes.Model model, CyveZo.Editing.Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError) {
            onError(new InvalidOperationException());
        }
        public override string ToString() {
            return string.Format("{0} ({1})", GetType(), transferableId);
        }
    }
}
