/*
 * Keeps a model as a header, recipe, base collection, app state and two maps: parts keyed by id,
 * and groups whose entries list parts, nested groups, clears and recommended groups. Structural
 * edits copy both maps, apply replacement or removal rules, normalise by dropping invalid groups
 * and unreferenced additional-template parts, and only then assign the copies back. A parent table
 * built from group entries lets update marks reach every ancestor group. Parameter accessors
 * resolve a group id and element key to one part's collection, hair helpers rewrite material
 * references and reproject guide points, and the model converts to and from protobuf.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using CyveZo.AssetStorage;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Editing;
using CyveZo.Protobuf.Specifics;
using CyveZo.Restorable;
using CyveZo.Common.Algorithm;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;
using HairMaterial = CyveZo.Common.SpecificTypes.SharedMaterial.HairMaterial;

namespace CyveZo.Common.SpecificTypes {
/// <summary>
/// A model built with new Model() has null maps and no header, recipe or base collection. One of
/// FromProtobuf, CreateWithSharedRecipeId, CloneSpecificDeep or RestoreFromAnotherModel must fill
/// it before any member that reads those maps is used.
/// </summary>
public sealed class Model
    : IProtobufConvertibleSpecific<Protobuf.Specifics.Model> {
    /// <summary>
    /// Index from each part id and group id to the groups whose entries list it. It is readonly, so
    /// RebuildParentTable clears and refills this one instance. The Mark methods walk it, so their
    /// ancestor links are only as current as the last rebuild.
    /// </summary>
    private readonly ParentTable _parentTable = new ParentTable();

    /// <summary>
    /// Parts keyed by id. The structural edits in this class build a new dictionary and assign it
    /// here instead of changing the stored one. Anything holding the previous reference, such as a
    /// running enumeration of Transferables, therefore keeps the earlier contents.
    /// </summary>
    private Dictionary<string, Transferable> _transferables;
    /// <summary>
    /// Groups keyed by id. The synchronous add and FromProtobuf key by each group's header id,
    /// while the async loader and the copy helper key by the id they were asked to load. The two
    /// agree only when a stored group carries its own id.
    /// </summary>
    private Dictionary<string, TransferableGroup> _transferableGroups;

    /// <summary>
    /// Its ResourceName and Id appear in the exception raised when a part to remove is not found.
    /// FromProtobuf also reads the resource name to choose the base collection's prefix.
    /// </summary>
    public SpecificHeader Header { get; set; }
    public SpecificRecipe Recipe { get; set; }
    /// <summary>
    /// Returned for the reserved id "Base" by GetCollection and TryGetCollection. It also owns the
    /// shared hair materials, the default hair material id and the colour table that shared hair
    /// colours are written to.
    /// </summary>
    public SpecificCollection BaseCollection { get; set; }

    /// <summary>
    /// Returns the current field each time it is read. After an edit swaps the dictionary, the
    /// property yields the new map, while a reference taken before the edit still points at the old
    /// one.
    /// </summary>
    public IReadOnlyDictionary<string, Transferable> Transferables => _transferables;
    public IReadOnlyDictionary<string, TransferableGroup> TransferableGroups => _transferableGroups;
    public IEnumerable<Transferable> VisibleTransferables {
        get {
            // Filters on each enumeration; no snapshot is kept.
            return Transferables.Values.Where(transferable => transferable.IsVisible);
        }
    }

    /// <summary>
    /// Resolves a collection by part id for the path-based getters further down, such as
    /// GetBrushHairGroup, GetEditableImage and GetPartGroup. They all inherit this throw for an
    /// unknown part id.
    /// </summary>
    public SpecificCollection GetCollection(string transferableId) {
        // "Base" is a reserved id that maps to the base collection rather than to a transferable.
        if (transferableId == "Base") {
            return BaseCollection;
        }

        if (!Transferables.TryGetValue(transferableId, out var transferable)) {
            throw new KeyNotFoundException($"Transferable ({transferableId}) not found");
        }

        return transferable.Collection;
    }

    /// <summary>
    /// Non-throwing form used by every GetIsPathValid overload that starts from a part id. It
    /// accepts "Base" exactly as GetCollection does, and returns a null collection with false for
    /// an unknown id.
    /// </summary>
    public bool TryGetCollection(string transferableId, out SpecificCollection specificCollection) {
        if (transferableId == "Base") {
            specificCollection = BaseCollection;
            return true;
        }

        if (!Transferables.TryGetValue(transferableId, out var transferable)) {
            specificCollection = null;
            return false;
        }

        specificCollection = transferable.Collection;
        return true;
    }

    /// <summary>
    /// Answers through TryGetCollection, so "Base" counts as present even though it is never a key
    /// of Transferables.
    /// </summary>
    public bool ContainsColletion(string transferableId) {
        return TryGetCollection(transferableId, out _);
    }

    public AppState AppState { get; set; }

    /// <summary>
    /// Builds a new model from a shared recipe id. The shared recipe is read synchronously from
    /// asset storage, and the header and base collection both receive the id generator. Both maps
    /// start empty with a default app state, so the parent table, which starts empty, already
    /// matches them.
    /// </summary>
    public static Model CreateWithSharedRecipeId(RestorationInfo restorationInfo,
                                                 ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
                                                 string sharedRecipeId) {
        var model = new Model();

        // The shared recipe is read from storage once and then used for both the recipe and the
        // base collection.
        var sharedRecipe = restorationInfo.AssetStorage.GetAsset<SharedRecipe, Protobuf.SharedRecipe>(sharedRecipeId);

        model.Header = SpecificHeader.CreateNew(reproductiveRandomIdGenerator);
        model.Recipe = SpecificRecipe.CreateWithSharedRecipe(restorationInfo, sharedRecipeId, sharedRecipe);
        model.BaseCollection = SpecificCollection.CreateBaseWithSharedRecipe(restorationInfo,
                                                                             reproductiveRandomIdGenerator,
                                                                             sharedRecipe);

        // A new model starts with no parts and no groups.
        model._transferables = new Dictionary<string, Transferable>();
        model._transferableGroups = new Dictionary<string, TransferableGroup>();

        // A fresh AppState is used; nothing from the shared recipe sets it.
        model.AppState = new AppState();

        return model;
    }

    public void UpdateTransferablesAsync(
        RestorationInfo restorationInfo,
        AssetUpdateInfo updateInfo,
        TransferableUpdateInfo transferableUpdateInfo,
        Action onSuccess,
        Action<Exception> onError) {
        onSuccess();
    }

    /// <summary>
    /// Forwards the update to the recipe, the base collection and then every current part, in that
    /// order. Groups are not visited.
    /// </summary>
    public void UpdateAssets(AssetUpdateInfo updateInfo) {
        Recipe.UpdateAssets(updateInfo);
        BaseCollection.UpdateAssets(updateInfo);
        foreach (var transferable in Transferables.Values) {
            transferable.UpdateAssets(updateInfo);
        }
    }

    /// <summary>
    /// Same walk as UpdateAssets, using restoration info: recipe, base collection, then each
    /// current part. The load paths call both on each incoming part, with update first.
    /// </summary>
    public void RestoreAssets(RestorationInfo restorationInfo) {
        Recipe.RestoreAssets(restorationInfo);
        BaseCollection.RestoreAssets(restorationInfo);
        foreach (var transferable in Transferables.Values) {
            transferable.RestoreAssets(restorationInfo);
        }
    }

    /// <summary>
    /// Runs the same normalisation that the structural edits run, on the current maps. The other
    /// UnsafeManually methods do not normalise, so this is the call that drops invalid groups after
    /// them.
    /// </summary>
    public void UnsafeManuallyNormalizeTransferableGroup() {
        // Working copies of both dictionaries are normalised and then swapped in, followed by a
        // parent table rebuild.
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        // The removed parts and groups are not returned to the caller, so it cannot tell what
        // normalisation dropped.
        NormalizeTransferablesAndTransferableGroups(
                transferables,
                transferableGroups,
                out _,
                new List<TransferableGroup>());

        _transferables = transferables;
        _transferableGroups = transferableGroups;
        RebuildParentTable();
    }

    /// <summary>
    /// Inserts groups without loading their parts or checking their entries. The model can then
    /// hold groups whose parts are absent until UnsafeManuallyNormalizeTransferableGroup runs.
    /// </summary>
    public void UnsafeManuallyAddTransferableGroups(IEnumerable<TransferableGroup> transferableGroups) {
        // Groups with an existing id are overwritten. No validity check runs here.
        var newTransferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);
        foreach (var transferableGroup in transferableGroups) {
            // Keyed by the group's own header id. When the incoming sequence holds two groups with
            // the same id, the later one stays.
            newTransferableGroups[transferableGroup.Header.Id] = transferableGroup;
        }

        _transferableGroups = newTransferableGroups;
        // Rebuilt after the swap so that the entries of the added groups appear as parent links
        // for the Mark methods.
        RebuildParentTable();
    }

    /// <summary>
    /// Inserts parts by id through AddTransferable. Because Add never evicts by type, two parts of
    /// one non-additional type can sit side by side after this call. The replace rule used by the
    /// load paths does not allow that.
    /// </summary>
    public void UnsafeManuallyAddTransferables(IEnumerable<Transferable> transferables) {
        // A duplicate id throws, and the model keeps its previous maps.
        var newTransferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        foreach (var transferable in transferables) {
            // The avatar flag from AddTransferable is dropped. A caller adding parts with bone
            // parameters or extra skeletons gets no signal from this method.
            AddTransferable(newTransferables, transferable, out _);
        }

        _transferables = newTransferables;
        RebuildParentTable();
    }

    /// <summary>
    /// Applies the normal replacement rule to each incoming part in sequence. A later part can
    /// therefore evict one added earlier in the same call when both share a non-additional type.
    /// Removed parts and the avatar flag are not reported, and groups are left as they were.
    /// </summary>
    public void UnsafeManuallyReplaceTransferables(IEnumerable<Transferable> transferables) {
        var newTransferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        foreach (var transferable in transferables) {
            // Parts of the same non-additional type are replaced, as in a normal load.
            ReplaceTransferable(newTransferables, transferable, out _, out _);
        }

        _transferables = newTransferables;
        RebuildParentTable();
    }

    public void UnsafeManuallyRemoveTransferables(IEnumerable<string> transferableIds) {
        var newTransferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var newTransferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);
        // A missing id throws, and the model keeps its previous maps. Only the part dictionary is
        // assigned afterwards; the group dictionary is left as it was.
        foreach (var transferableId in transferableIds) {
            // Ids are removed in sequence order, so an id listed twice throws on its second
            // occurrence.
            RemoveTransferable(
                    Header,
                    newTransferables,
                    newTransferableGroups,
                    transferableId,
                    out _,
                    out _,
                    new List<TransferableGroup>());
        }

        _transferables = newTransferables;
        
        // When some transferables are removed, transferable groups which refer the removed transferables are also removed.
        // This causes inconsistency between their referencing structure (_parentTable) and actual model state.
        // To avoid this, I skip removing transferable groups which refer the removed transferables.
        // This may not be a good solution but I couldn't find better solution at this point.

        RebuildParentTable();
    }

    /// <summary>
    /// Unlike UnsafeManuallyAddTransferables, an id already present does not throw. Unlike the
    /// replace variant, nothing is evicted by type and no removed part is reported.
    /// </summary>
    public void UnsafeManuallyAssignTransferables(IEnumerable<Transferable> transferables) {
        var newTransferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        foreach (var transferable in transferables) {
            // Overwrites by id only. Other parts of the same type are not removed.
            newTransferables[transferable.Header.Id] = transferable;
        }

        _transferables = newTransferables;
        RebuildParentTable();
    }

    /// <summary>
    /// Exposes the private rebuild, which clears the table and refills it from the entries of the
    /// groups currently stored.
    /// </summary>
    public void UnsafeManuallyRebuildParentTable() {
        RebuildParentTable();
    }

    /// <summary>
    /// Loads one part by id, replaces by the usual rule, normalises and commits. needsUpdateAvatar
    /// comes only from ReplaceTransferable, so it reflects the incoming part and not whatever
    /// replacement or normalisation removed.
    /// </summary>
    public void LoadAndReplaceTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            string transferableId,
            out bool needsUpdateAvatar,
            out List<Transferable> removedTransferables,
            out List<TransferableGroup> removedTransferableGroups) {
        // Working copies are used; the model is assigned only after replacement and normalisation
        // have both finished.
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        // The part's assets are updated and restored before replacement, so the incoming part is
        // complete when it is inserted.
        var transferable = restorationInfo.AssetStorage.GetTransferable<Transferable, Protobuf.Transferables.Transferable>(transferableId);
        // Update runs before restore, the same order that the clone path and the async group
        // loader use.
        transferable.UpdateAssets(updateInfo);
        transferable.RestoreAssets(restorationInfo);

        // The removed list starts here with the evicted parts: the old part under the same id and
        // any part of the same non-additional type.
        ReplaceTransferable(transferables, transferable, out needsUpdateAvatar, out removedTransferables);

        removedTransferableGroups = new List<TransferableGroup>();
        // Groups that listed an evicted part fail validation and are dropped. Additional-template
        // parts referred to only by those groups are then dropped too. For example, group G lists
        // part p of type T; loading q of type T evicts p, so G goes, and an additional-template
        // part r that only G listed goes with it.
        NormalizeTransferablesAndTransferableGroups(
                transferables,
                transferableGroups,
                out var normalizedRemovedTransferables,
                removedTransferableGroups);
        // Removed parts are reported in this order: those replaced first, then those dropped by
        // normalisation.
        removedTransferables.AddRange(normalizedRemovedTransferables);

        _transferables = transferables;
        _transferableGroups = transferableGroups;
        RebuildParentTable();
    }

    /// <summary>
    /// Mirror of LoadAndReplaceTransferable. The incoming part comes from a deep clone of a given
    /// part rather than from asset storage, and the same replacement, normalisation and commit
    /// order follows.
    /// </summary>
    public void CloneAndReplaceTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Transferable originalTransferable,
            out bool needsUpdateAvatar,
            out List<Transferable> removedTransferables,
            out List<TransferableGroup> removedTransferableGroups) {
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        // A deep clone is inserted, so the original stays independent of this model.
        var transferable = originalTransferable.CloneSpecificDeep();
        // The update and restore are applied to the clone, which is the object stored in the
        // model; originalTransferable is not the one inserted.
        transferable.UpdateAssets(updateInfo);
        transferable.RestoreAssets(restorationInfo);

        ReplaceTransferable(transferables, transferable, out needsUpdateAvatar, out removedTransferables);

        removedTransferableGroups = new List<TransferableGroup>();
        NormalizeTransferablesAndTransferableGroups(
                transferables,
                transferableGroups,
                out var normalizedRemovedTransferables,
                removedTransferableGroups);
        removedTransferables.AddRange(normalizedRemovedTransferables);

        _transferables = transferables;
        _transferableGroups = transferableGroups;
        RebuildParentTable();
    }

    /// <summary>
    /// Asynchronous group load. Parts of the requested types are removed first. Then the group tree
    /// loads, normalisation runs, fallback groups fill types left without a group, and
    /// normalisation runs again. After that come the commit, the optional hair material assignment
    /// and the parent table rebuild. Failures during removal, loading or fallback loading call
    /// onError before the maps are swapped.
    /// </summary>
    public void LoadAndReplaceTransferableGroupAsync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            string transferableGroupId,
            IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroups,
            bool preserveBoneTransformParameter,
            bool preserveColor,
            SharedHairMaterialPath sharedHairMaterialPath,
            IStorageMigrator storageMigrator,
            Action<LoadAndReplaceTransferableGroupResult> onSuccess,
            Action<Exception> onError,
            bool disableHairMaterialReplacement = false) {
        // The dictionaries are copied so that each step works on the copies. The model's own maps
        // are replaced only in the final success callback, so an error partway through leaves the
        // maps unchanged. The copies are shallow: transferable objects are shared, so edits made
        // to the parts themselves are not undone.
        var workingTransferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var workingTransferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        // One result object travels through every recursive load, so the flag and the lists
        // accumulate over the main group, nested groups, recommended groups and fallbacks.
        var result = new LoadAndReplaceTransferableGroupResult {
                needsUpdateAvatar = false,
                removedTransferables = new List<Transferable>(),
                removedTransferableGroups = new List<TransferableGroup>(),
                addedTransferableIds = new List<string>()
        };

        // Type names are resolved to ids before anything is removed, and the query is materialised
        // with ToList. For each type only the first matching transferable is removed, and types
        // with no match are skipped.
        foreach (var removingTransferableType in removingTransferableTypes.Select(type => {
            return GetTransferableIdOfType(workingTransferables, type);
        }).Where(id => id != null).ToList()) {
            try {
                // Because all ids were resolved up front, a type listed twice yields the same id
                // twice and the second removal throws. That exception goes to onError, and no
                // loading starts.
                RemoveTransferable(Header, workingTransferables, workingTransferableGroups, removingTransferableType, out var needsUpdateAvatarInner, out var removedTransferable, new List<TransferableGroup>());
                if (needsUpdateAvatarInner) {
                    result.needsUpdateAvatar = true;
                }

                if (removedTransferable != null) {
                    result.removedTransferables.Add(removedTransferable);
                }
            }
            catch (Exception e) {
                onError(e);
                return;
            }
        }

        // Loads the requested group into the working maps. The continuation below runs only after
        // the whole group tree has loaded; a storage or migration failure inside it goes to
        // onError instead.
        LoadAndReplaceTransferableGroupAsyncAux(
                Header,
                workingTransferables,
                workingTransferableGroups,
                restorationInfo,
                updateInfo,
                transferableGroupId,
                result,
                preserveBoneTransformParameter,
                preserveColor,
                storageMigrator,
                () => {
                    // Normalisation runs after the main group loads and before the fallbacks are
                    // chosen. This way a fallback is considered only for a type whose group did
                    // not survive the load.
                    var removedTransferableGroups = new List<TransferableGroup>();
                    // This pass also drops groups that the new group made invalid, such as an
                    // older group whose part was evicted by a part of the same type.
                    NormalizeTransferablesAndTransferableGroups(
                            workingTransferables,
                            workingTransferableGroups,
                            out var removedTransferables,
                            removedTransferableGroups);
                    result.removedTransferables.AddRange(removedTransferables);

                    // Fallback pairs are handled one at a time in the given order. Each type check
                    // also sees groups added by earlier fallbacks in this loop.
                    CallbackCombinatorUtil.ExecuteSequentiallyAsync(
                            fallbackTransferableGroups,
                            (fallbackTransferableGroup, onSuccessInner, onErrorInner) => {
                                // Each fallback pair maps a group type to a group id. The fallback
                                // is loaded only when no group of that type exists in the working
                                // set.
                                if (GetTransferableGroupIdOfType(workingTransferableGroups, fallbackTransferableGroup.Key) != null) {
                                    onSuccessInner();
                                    return;
                                }

                                // The fallback's value is a group id. It is loaded with the same
                                // working maps, migrator and shared result as the main group.
                                LoadAndReplaceTransferableGroupAsyncAux(
                                        Header,
                                        workingTransferables,
                                        workingTransferableGroups,
                                        restorationInfo,
                                        updateInfo,
                                        fallbackTransferableGroup.Value,
                                        result,
                                        preserveBoneTransformParameter,
                                        preserveColor,
                                        storageMigrator,
                                        onSuccessInner,
                                        onErrorInner);
                            },
                            () => {
                                // Normalised again, because the fallback loads may have cleared or
                                // replaced parts that other groups depend on.
                                var removedTransferableGroupsFurther = new List<TransferableGroup>();
                                NormalizeTransferablesAndTransferableGroups(
                                        workingTransferables,
                                        workingTransferableGroups,
                                        out var removedTransferablesFurther,
                                        removedTransferableGroupsFurther);
                                result.removedTransferables.AddRange(removedTransferablesFurther);
                                removedTransferableGroups.AddRange(removedTransferableGroupsFurther);
                                // Groups removed in both normalisation passes are reported. Groups
                                // removed during the Clear steps are not.
                                result.removedTransferableGroups = removedTransferableGroups;

                                // The working maps become the model's maps only here, after both
                                // normalisation passes and all fallbacks have finished.
                                _transferables = workingTransferables;
                                _transferableGroups = workingTransferableGroups;
                                if (!disableHairMaterialReplacement) {
                                    // The hair material comes from the path when one is given,
                                    // otherwise from the first shared hair material key in the
                                    // base collection. When neither exists, hair materials are
                                    // left untouched.
                                    var transferableToAssignHairMaterial = sharedHairMaterialPath?.SharedHairMaterialId ??
                                                                           BaseCollection.Global.HairMaterials.Keys.FirstOrDefault();
                                    if (transferableToAssignHairMaterial != null) {
                                        // This assignment runs after the model's maps have been
                                        // swapped in, because SetHairMaterialInTransferables
                                        // resolves ids through Transferables. Added ids that
                                        // normalisation dropped again are filtered out first,
                                        // since the lookup would otherwise throw.
                                        SetHairMaterialInTransferables(result.addedTransferableIds.Where(transferableId => Transferables.ContainsKey(transferableId)),
                                                                       transferableToAssignHairMaterial);
                                    }
                                }

                                // The parent table is rebuilt last so it matches the groups that
                                // were just assigned.
                                RebuildParentTable();
                                // Called last, after the rebuild, so the caller sees the committed
                                // maps and fresh parent links together with the result.
                                onSuccess(result);
                            },
                            onError,
                            Debug.LogException);
                },
                onError);
    }

    /// <summary>
    /// Recursive loader used for the main group, nested groups, recommended groups and fallbacks.
    /// It asks the migrator for a storage, reads the group and stores it under the requested id. It
    /// then runs the group's entries one after another against the caller's working maps and
    /// result. Finally it carries editable values over from an earlier group of the same TypeId and
    /// calls onSuccess.
    /// </summary>
    private static void LoadAndReplaceTransferableGroupAsyncAux(
            SpecificHeader header,
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            string transferableGroupId,
            LoadAndReplaceTransferableGroupResult result,
            bool preserveBoneTransformParameter,
            bool preserveColor,
            IStorageMigrator storageMigrator,
            Action onSuccess,
            Action<Exception> onError) {
        // The migrator may provide a different storage for this group. All loads for the group,
        // including its nested groups, go through that storage.
        storageMigrator.Migrate(
                restorationInfo.AssetStorage,
                transferableGroupId,
                storage => {
                    // The group is read asynchronously from the storage the migrator supplied. On
                    // failure, onError is called and nothing is stored.
                    storage.GetTransferableGroupAsync<TransferableGroup, Protobuf.Transferables.TransferableGroup>(
                            transferableGroupId,
                            restorationInfo.AsyncResourceRequestOption,
                            transferableGroup => {
                                // A group with the same TypeId is captured before the new group is
                                // stored, so that its editable parameters can be carried over
                                // afterwards. FirstOrDefault means only one such group is used,
                                // even when several share the type.
                                var sameEditTypeTransferableGroup = transferableGroups.Values.Where(t => t.TypeId == transferableGroup.TypeId).FirstOrDefault();
                                
                                // Record old transferable group if it exists
                                transferableGroups.TryGetValue(transferableGroupId, out var oldTransferableGroup);
                                
                                // A group with the same id is overwritten in place; the old one is
                                // not reported as removed.
                                transferableGroups[transferableGroupId] = transferableGroup;
                                // Entries run strictly in order, each one after the previous one
                                // has finished. A Clear entry therefore only affects parts loaded
                                // before it in the same group.
                                CallbackCombinatorUtil.ExecuteSequentiallyAsync(
                                        transferableGroup.Entries,
                                        (entry, onSuccessInner, onErrorInner) => {
                                            switch (entry.Type) {
                                                case TransferableGroupEntryType.Transferable:
                                                    // Parts are fetched from the migrated storage,
                                                    // updated, restored and inserted with the replace
                                                    // rule. A part loaded by an earlier entry can be
                                                    // evicted by a later one of the same non-additional
                                                    // type, and its id stays in addedTransferableIds.
                                                    storage.GetTransferableAsync<Transferable, Protobuf.Transferables.Transferable>(
                                                            entry.TransferableId,
                                                            restorationInfo.AsyncResourceRequestOption,
                                                            transferable => {
                                                                transferable.UpdateAssets(updateInfo);
                                                                transferable.RestoreAssets(restorationInfo);
                                                                // The id is recorded before replacement, so it is
                                                                // listed as added even if a later entry or
                                                                // normalisation removes it.
                                                                result.addedTransferableIds.Add(transferable.Header.Id);
                                                                ReplaceTransferable(transferables, transferable, out var needsUpdateAvatarInner, out var removedTransferables);
                                                                if (needsUpdateAvatarInner) {
                                                                    result.needsUpdateAvatar = true;
                                                                }

                                                                result.removedTransferables.AddRange(removedTransferables);
                                                                onSuccessInner();
                                                            }, onErrorInner);
                                                    break;

                                                case TransferableGroupEntryType.TransferableGroup:
                                                    // The nested call asks the migrator again, starting
                                                    // from restorationInfo.AssetStorage with the nested
                                                    // group id. This group's next entry runs only after
                                                    // the whole nested tree has finished.
                                                    LoadAndReplaceTransferableGroupAsyncAux(
                                                            header,
                                                            transferables,
                                                            transferableGroups,
                                                            restorationInfo,
                                                            updateInfo,
                                                            entry.TransferableGroupId,
                                                            result,
                                                            preserveBoneTransformParameter,
                                                            preserveColor,
                                                            storageMigrator,
                                                            onSuccessInner,
                                                            onErrorInner);
                                                    break;

                                                case TransferableGroupEntryType.Clear: {
                                                    // Only the first transferable of the cleared type is
                                                    // removed. Nothing happens when none is present.
                                                    var removingTransferableId = GetTransferableIdOfType(transferables, entry.ClearingTransferableType);
                                                    if (removingTransferableId != null) {
                                                        RemoveTransferable(header, transferables, transferableGroups, removingTransferableId, out var needsUpdateAvatarInner, out var removedTransferable, new List<TransferableGroup>());
                                                        if (needsUpdateAvatarInner) {
                                                            result.needsUpdateAvatar = true;
                                                        }

                                                        result.removedTransferables.Add(removedTransferable);
                                                    }

                                                    onSuccessInner();
                                                    break;
                                                }

                                                // Same as the Clear entry, but matched on the exact
                                                // resource name in the part header. Only the first
                                                // match is removed, and a missing match is skipped.
                                                case TransferableGroupEntryType.ClearByResourceName: {
                                                    var clearingTransferableId = GetTransferableIdOfResourceName(transferables, entry.ClearingTransferableResourceName);
                                                    if (clearingTransferableId != null) {
                                                        RemoveTransferable(header, transferables, transferableGroups, clearingTransferableId, out var needsUpdateAvatarInner, out var removedTransferable, new List<TransferableGroup>());
                                                        if (needsUpdateAvatarInner) {
                                                            result.needsUpdateAvatar = true;
                                                        }

                                                        result.removedTransferables.Add(removedTransferable);
                                                    }

                                                    onSuccessInner();
                                                    break;
                                                }

                                                case TransferableGroupEntryType.RecommendedTransferableGroup: {
                                                    // A recommended group is loaded only when its id is
                                                    // not already present, so existing choices are kept.
                                                    if (!transferableGroups.ContainsKey(entry.RecommendedTransferableGroupId)) {
                                                        LoadAndReplaceTransferableGroupAsyncAux(
                                                                header,
                                                                transferables,
                                                                transferableGroups,
                                                                restorationInfo,
                                                                updateInfo,
                                                                entry.RecommendedTransferableGroupId,
                                                                result,
                                                                preserveBoneTransformParameter,
                                                                preserveColor,
                                                                storageMigrator,
                                                                onSuccessInner,
                                                                onErrorInner);
                                                    } else {
                                                        onSuccessInner();
                                                    }

                                                    break;
                                                }

                                                default:
                                                    // An unknown entry type throws synchronously inside
                                                    // the step callback.
                                                    throw new InvalidOperationException();
                                            }
                                        },
                                        // Re-assign the old parameters to the new transferable group
                                        () => {
                                            // Old values are copied only when the old and new
                                            // editable elements share a key and a kind, the
                                            // matching flag is set, the new part is present, and
                                            // the old part was removed during this operation. Bone
                                            // transform and colour elements are handled; other
                                            // kinds are ignored.
                                            if (sameEditTypeTransferableGroup != null) {
                                                foreach (var editableElement in transferableGroup.EditableElements.Values) {
                                                    if (transferables.TryGetValue(editableElement.TransferableId, out var transferable)) {
                                                        if (sameEditTypeTransferableGroup.EditableElements.TryGetValue(editableElement.Key, out var oldEditableElement)) {
                                                            // The earlier value is read from a part in the
                                                            // shared removed list. That list holds every part
                                                            // evicted, cleared or normalised away so far in the
                                                            // whole operation, including the preliminary type
                                                            // removals.
                                                            var prevTransferable = result.removedTransferables.Where(t => t.Header.Id == oldEditableElement.TransferableId).FirstOrDefault();
                                                            if (prevTransferable != null) {
                                                                if (editableElement.Type == TransferableGroupEditableElementType.BoneTransform && oldEditableElement.Type == TransferableGroupEditableElementType.BoneTransform && preserveBoneTransformParameter) {
                                                                    // This indexer throws if the old part lacks the
                                                                    // parameter key.
                                                                    transferable.Collection.Global.BoneTransformParameters[editableElement.BoneTransformElement.Key] = prevTransferable.Collection.Global.BoneTransformParameters[oldEditableElement.BoneTransformElement.Key];
                                                                } else if (editableElement.Type == TransferableGroupEditableElementType.Color && oldEditableElement.Type == TransferableGroupEditableElementType.Color && preserveColor) {
                                                                    transferable.Collection.Common.Colors[editableElement.ColorElement.ColorId].Value = prevTransferable.Collection.Common.Colors[oldEditableElement.ColorElement.ColorId].Value;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // This onSuccess is the caller's continuation, so a
                                            // parent's next entry or the top-level normalisation
                                            // starts only after the carry-over above.
                                            onSuccess();
                                        },
                                        onError,
                                        Debug.LogException);
                            },
                            onError);

                },
                onError
        );
    }

    /// <summary>
    /// Insert-only counterpart of ReplaceTransferable, used by UnsafeManuallyAddTransferables.
    /// </summary>
    private static void AddTransferable(
            Dictionary<string, Transferable> transferables,
            Transferable newTransferable,
            out bool needsUpdateAvatar) {
        // Unlike ReplaceTransferable, this uses Add and so throws on an id that is already
        // present. It never removes a transferable of the same type.
        transferables.Add(newTransferable.Header.Id, newTransferable);
        // Same avatar rule as ReplaceTransferable: true when the new part has any bone transform
        // parameter, or any part group whose definition asset lists at least one additional
        // skeleton.
        needsUpdateAvatar = newTransferable.Collection.Global.BoneTransformParameters.Count >= 1;
        foreach (var partGroup in newTransferable.Collection.Base.PartGroups.Values) {
            if (partGroup.PartGroupDefinitionAsset.AdditionalSkeletonIds.Length >= 1) {
                needsUpdateAvatar = true;
            }
        }
    }

    private static void ReplaceTransferable(
            Dictionary<string, Transferable> transferables,
            Transferable newTransferable,
            out bool needsUpdateAvatar,
            out List<Transferable> removedTransferables) {
        // Replacement rule: an existing entry is removed when it has the same id, or when it has
        // the same TypeId and that type is not an additional-template type. Additional-template
        // types can therefore hold several transferables side by side, while any other type holds
        // at most one.
        removedTransferables = new List<Transferable>();
        var replacedTransferableIds = new List<string>();
        foreach (var transferablePair in transferables) {
            // For example, with a of type T1 and b of type T2 stored, inserting c of type T1
            // evicts a when T1 is not additional-template. A new part with id b evicts b whatever
            // its type. When T1 is additional-template, c sits beside a.
            if (transferablePair.Key == newTransferable.Header.Id ||
                (transferablePair.Value.TypeId == newTransferable.TypeId && !TransferableType.IsAdditionalTemplateType(newTransferable.TypeId))) {
                replacedTransferableIds.Add(transferablePair.Key);
            }
        }

        // Matching ids are collected first and removed afterwards, because removing entries from a
        // Dictionary while enumerating it throws.
        foreach (var replacedTransferableId in replacedTransferableIds) {
            removedTransferables.Add(transferables[replacedTransferableId]);
            transferables.Remove(replacedTransferableId);
        }

        // Every matching entry is gone by this point, including one with the same id, so Add
        // cannot hit a duplicate key.
        transferables.Add(newTransferable.Header.Id, newTransferable);
        // The avatar must be rebuilt when the new part carries any bone transform parameter, or
        // when any of its part groups adds extra skeletons. Only the incoming transferable is
        // checked, not the ones it replaced.
        needsUpdateAvatar = newTransferable.Collection.Global.BoneTransformParameters.Count >= 1;
        foreach (var partGroup in newTransferable.Collection.Base.PartGroups.Values) {
            if (partGroup.PartGroupDefinitionAsset.AdditionalSkeletonIds.Length >= 1) {
                needsUpdateAvatar = true;
            }
        }
    }

    /// <summary>
    /// Removes the listed parts from working copies, normalises so that groups listing them are
    /// dropped, then commits and rebuilds the parent table. Parts removed directly are reported
    /// first, followed by those that normalisation dropped.
    /// </summary>
    public void RemoveTransferables(RestorationInfo restorationInfo,
                                    IEnumerable<string> transferableIds,
                                    out bool needsUpdateAvatar,
                                    out List<Transferable> removedTransferables,
                                    out List<TransferableGroup> removedTransferableGroups) {
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        removedTransferables = new List<Transferable>();
        removedTransferableGroups = new List<TransferableGroup>();
        needsUpdateAvatar = false;
        // Each id must exist; a missing id throws before the model's maps are changed.
        foreach (var transferableId in transferableIds) {
            // Ids are handled in sequence order; an id repeated in the sequence throws on its
            // second occurrence.
            RemoveTransferable(Header,
                               transferables,
                               transferableGroups,
                               transferableId,
                               out var needsUpdateAvatarInner,
                               out var removedTransferable,
                               removedTransferableGroups);
            if (needsUpdateAvatarInner) {
                needsUpdateAvatar = true;
            }

            removedTransferables.Add(removedTransferable);
        }

        // Groups listing a removed part fail validation and go into removedTransferableGroups.
        // Additional-template parts that only those groups listed are removed with them.
        NormalizeTransferablesAndTransferableGroups(transferables,
                transferableGroups,
                out var removedTransferablesNormalized,
                removedTransferableGroups);
        removedTransferables.AddRange(removedTransferablesNormalized);

        _transferables = transferables;
        _transferableGroups = transferableGroups;
        RebuildParentTable();
    }

    /// <summary>
    /// Removes one part from the given working map and reports it, with an avatar flag based on its
    /// bone transform parameters.
    /// </summary>
    private static void RemoveTransferable(
            SpecificHeader header,
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            string transferableId,
            out bool needsUpdateAvatar,
            out Transferable removedTransferable,
            List<TransferableGroup> removedTransferableGroups) {
        // The missing-key error is rethrown with the model's resource name and id so the failing
        // model can be identified.
        try {
            removedTransferable = transferables[transferableId];
        }
        catch (KeyNotFoundException e) {
            throw new Exception($"Key ${transferableId} not found in ${header.ResourceName}(${header.Id})", e);
        }

        // Only bone transform parameters of the removed part set the flag. Additional skeletons
        // are not checked on removal.
        needsUpdateAvatar = removedTransferable.Collection.Global.BoneTransformParameters.Count >= 1;
        transferables.Remove(transferableId);
    }

    /// <remarks>
    /// Invalidated <see cref="TransferableGroupEntryType.Transferable"/>, <see cref="TransferableGroupEntryType.TransferableGroup"/> in <see cref="TransferableGroup"/> are removed. Then removes <see cref="Transferable"/> <see cref="TransferableType"/> is not in newly normalized <see cref="TransferableGroup"/>.
    /// </remarks>
    private static void NormalizeTransferablesAndTransferableGroups(
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            out List<Transferable> removedTransferables,
            List<TransferableGroup> removedTransferableGroups) {
        // Two passes, in this order. First, every group that fails the validity check is dropped.
        // Then every additional-template transferable that is no longer referred to by a surviving
        // group is dropped. Running the passes the other way round would keep parts whose only
        // owning group is removed in the first pass.
        removedTransferables = new List<Transferable>();

        // For example, suppose group H nests group G, and G lists part p, which was just evicted.
        // G is invalid, H is invalid through G, and both are removed in this loop.
        foreach (var isTransferableGroupValid in CheckTransferableGroupsValid(transferables, transferableGroups)) {
            // The ContainsKey guard keeps a group from being removed or reported twice.
            if (isTransferableGroupValid.Value == false && transferableGroups.ContainsKey(isTransferableGroupValid.Key)) {
                var removedTransferableGroup = transferableGroups[isTransferableGroupValid.Key];
                removedTransferableGroups.Add(removedTransferableGroup);
                transferableGroups.Remove(isTransferableGroupValid.Key);
            }
        }

        // Only direct Transferable entries count as references. A part reached through a nested
        // group still counts, because the nested group is itself in the dictionary and its own
        // entries are scanned.
        var referredTransferables = GetReferredTransferables(transferableGroups.Values);
        // ToArray takes a snapshot so that entries can be removed while iterating. Transferables
        // of a non-additional type are never removed here, even when no group refers to them.
        foreach (var transferablePair in transferables.ToArray()) {
            if (!referredTransferables.Contains(transferablePair.Key) && TransferableType.IsAdditionalTemplateType(transferablePair.Value.TypeId)) {
                removedTransferables.Add(transferablePair.Value);
                transferables.Remove(transferablePair.Key);
            }
        }
    }

    /// <summary>
    /// Collects the direct part ids of all given groups into one set, so a part listed by several
    /// groups appears once. Unknown entry types throw, as in the validity check.
    /// </summary>
    private static HashSet<string> GetReferredTransferables(IEnumerable<TransferableGroup> transferableGroups) {
        var result = new HashSet<string>();
        foreach (var transferableGroup in transferableGroups) {
            foreach (var entry in transferableGroup.Entries) {
                switch (entry.Type) {
                    case TransferableGroupEntryType.Transferable:
                        result.Add(entry.TransferableId);
                        break;

                    case TransferableGroupEntryType.TransferableGroup:
                        break;

                    case TransferableGroupEntryType.Clear:
                        break;
                    case TransferableGroupEntryType.ClearByResourceName:
                        break;
                    case TransferableGroupEntryType.RecommendedTransferableGroup:
                        break;

                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// <see cref="TransferableGroupEntryType.Transferable"/> in <see cref="TransferableGroup"/> are invalidated when no <see cref="TransferableType"/> corresponding to <c>TransferableId</c> in <see cref="Model"/>.
    /// <see cref="TransferableGroupEntryType.TransferableGroup"/> in <see cref="TransferableGroup"/> are invalidated when no <see cref="TransferableGroup"/> corresponding to <c>TransferableGroup</c> in <see cref="Model"/> or its children are invalidated.
    /// </summary>
    /// <returns>Whether each <see cref="TransferableGroup"/> is valid.</returns>
    private static Dictionary<string, bool> CheckTransferableGroupsValid(
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups) {
        var result = new Dictionary<string, bool>();
        // Every group is visited, but the memo means each group's entries are evaluated at most
        // once per call.
        foreach (var transferableGroupId in transferableGroups.Keys) {
            // The result holds an entry for every stored group id. It can also hold ids of nested
            // groups that are missing from the map, marked false.
            CheckTransferableGroupsValidAux(transferables, transferableGroups, transferableGroupId, result);
        }

        return result;
    }

    /// <summary>
    /// Calculate validity of <see cref="TransferableGroup"/>, with memoization.
    /// </summary>
    private static bool CheckTransferableGroupsValidAux(
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            string transferableGroupId,
            Dictionary<string, bool> validMemo) {
        // Memoised per call. A group id that is missing from the dictionary is invalid. A group is
        // valid only if every direct part exists, every nested group is valid, and no transferable
        // of a cleared type or cleared resource name is still present. Recommended entries never
        // affect validity.
        if (validMemo.TryGetValue(transferableGroupId, out var isValid)) {
            return isValid;
        }

        // A nested id that is not stored makes its parent invalid through this false.
        if (!transferableGroups.TryGetValue(transferableGroupId, out var transferableGroup)) {
            validMemo[transferableGroupId] = false;
            return false;
        }

        foreach (var entry in transferableGroup.Entries) {
            switch (entry.Type) {
                case TransferableGroupEntryType.Transferable:
                    if (!transferables.ContainsKey(entry.TransferableId)) {
                        validMemo[transferableGroupId] = false;
                        return false;
                    }

                    break;

                case TransferableGroupEntryType.TransferableGroup:
                    // For example, if G nests H and H lists a part that is gone, H is memoised
                    // false first. G then returns false without scanning its remaining entries.
                    if (!CheckTransferableGroupsValidAux(transferables, transferableGroups, entry.TransferableGroupId, validMemo)) {
                        validMemo[transferableGroupId] = false;
                        return false;
                    }

                    break;

                case TransferableGroupEntryType.Clear:
                    // A Clear entry means the group expects that type to be empty. A later load
                    // that puts a transferable of that type back therefore invalidates the group.
                    if (GetTransferableIdOfType(transferables, entry.ClearingTransferableType) != null) {
                        validMemo[transferableGroupId] = false;
                        return false;
                    }

                    break;

                case TransferableGroupEntryType.ClearByResourceName:
                    if (GetTransferableIdOfResourceName(transferables, entry.ClearingTransferableResourceName) != null) {
                        validMemo[transferableGroupId] = false;
                        return false;
                    }

                    break;

                case TransferableGroupEntryType.RecommendedTransferableGroup:
                    break;

                default:
                    throw new InvalidOperationException();
            }
        }

        validMemo[transferableGroupId] = true;
        return true;
    }

    /// <summary>
    /// Collects the part ids that a group lists directly and through nested groups, depth first in
    /// entry order.
    /// </summary>
    public List<string> GetAllTransferableIdsInTransferableGroup(string transferableGroupId) {
        var result = new List<string>();
        GetAllTransferableIdsInTransferableGroupAux(transferableGroupId, result);
        // Distinct is needed because a nested group can be reached more than once. Only direct and
        // nested parts are collected; recommended groups are not followed, and missing group ids
        // add nothing.
        result = result.Distinct().ToList();
        return result;
    }

    /// <summary>
    /// Reads the public group map, so it sees the committed state. Entry types other than parts and
    /// nested groups fall through the switch and add nothing.
    /// </summary>
    private void GetAllTransferableIdsInTransferableGroupAux(string transferableGroupId, List<string> result) {
        if (!TransferableGroups.TryGetValue(transferableGroupId, out var transferableGroup)) {
            return;
        }

        foreach (var entry in transferableGroup.Entries) {
            switch (entry.Type) {
                case TransferableGroupEntryType.Transferable:
                    result.Add(entry.TransferableId);
                    break;

                case TransferableGroupEntryType.TransferableGroup:
                    GetAllTransferableIdsInTransferableGroupAux(entry.TransferableGroupId, result);
                    break;
            }
        }
    }

    /// <summary>
    /// Ids come from GetAllTransferableIdsInTransferableGroup, so parts of nested groups are
    /// included. Each part is then cloned with CloneSpecificDeep.
    /// </summary>
    public List<Transferable> CloneAndGetAllTransferablesInTransferableGroup(string transferableGroupId) {
        // Every collected id must be present in Transferables, or the indexer throws.
        return GetAllTransferableIdsInTransferableGroup(transferableGroupId)
                .Select(transferableId => Transferables[transferableId].CloneSpecificDeep())
                .ToList();
    }

    /// <summary>
    /// A root id not in the map yields an empty list. Distinct removes ids reached through more
    /// than one path, such as a group nested in two siblings.
    /// </summary>
    public List<string> GetAllTransferableGroupIdsInTransferableGroup(string transferableGroupId, bool includeItself) {
        var result = new List<string>();
        GetAllTransferableGroupIdsInTransferableGroupAux(transferableGroupId, result, includeItself);
        result = result.Distinct().ToList();
        return result;
    }

    private void GetAllTransferableGroupIdsInTransferableGroupAux(string transferableGroupId,
                                                                  List<string> result,
                                                                  bool includeItself) {
        if (!TransferableGroups.TryGetValue(transferableGroupId, out var transferableGroup)) {
            return;
        }

        if (includeItself) {
            result.Add(transferableGroupId);
        }

        foreach (var entry in transferableGroup.Entries) {
            if (entry.Type == TransferableGroupEntryType.TransferableGroup) {
                // Nested groups are always included, even when includeItself is false for the
                // root.
                GetAllTransferableGroupIdsInTransferableGroupAux(entry.TransferableGroupId, result, true);
            }
        }
    }

    /// <summary>
    /// Get dictionary of active (not invalidated) TransferableGroup.
    /// </summary>
    public Dictionary<string, TransferableGroupInfo> GetActiveTransferableGroups() {
        // Wraps every stored group in a new info. No validity check runs here, so a group counts
        // as active simply by being stored.
        return TransferableGroups.ToDictionary(pair => pair.Key, pair => TransferableGroupInfo.CreateWithTransferableGroup(pair.Value));
    }

    /// <summary>
    /// Get dictionary of active (not invalidated) TransferableGroup, with index of corresponding CustomItemId.
    /// </summary>
    public (Dictionary<string, TransferableGroupInfo>, Dictionary<CustomItemId, TransferableGroupInfo>) GetActiveTransferableGroupsWithCustomItemIndex() {
        // Both dictionaries share the same info objects, so the values in the index are the very
        // entries of the first map.
        var transferableGroups = GetActiveTransferableGroups();
        var customItemIndex = new Dictionary<CustomItemId, TransferableGroupInfo>();
        foreach (var transferableGroup in transferableGroups.Values) {
            var customItemId = new CustomItemId(transferableGroup.ResourceName, transferableGroup.Revision);
            // Groups sharing a resource name and revision overwrite each other in the index, so
            // the last one wins.
            customItemIndex[customItemId] = transferableGroup;
        }
        return (transferableGroups, customItemIndex);
    }

    /// <summary>
    /// Get dictionary of active (not invalidated) TransferableGroup.
    /// The groups entirely consist of <see cref="TransferableGroup.Entries"/> which are not <see cref="TransferableGroupEntryType.TransferableGroup"/>.
    /// </summary>
    public Dictionary<string, TransferableGroupInfo> GetActiveLeafTransferableGroups() {
        // A leaf group is one with no TransferableGroup entries. Clear and recommended entries do
        // not stop a group from being a leaf.
        return TransferableGroups.Values
               .Where(group => group.Entries.All(entry => entry.Type != TransferableGroupEntryType.TransferableGroup))
               .ToDictionary(group => group.Header.Id, group => TransferableGroupInfo.CreateWithTransferableGroup(group));
    }

    /// <summary>
    /// Get an active (not invalidated) TransferableGroup.
    /// </summary>
    public TransferableGroupInfo GetActiveTransferableGroupInfo(string transferableGroupId) {
        // Throws KeyNotFoundException for an id that is not stored.
        return TransferableGroupInfo.CreateWithTransferableGroup(TransferableGroups[transferableGroupId]);
    }

    /// <summary>
    /// Get dictionary of active (not invalidated) Transferable.
    /// The Transferables are directly described in TransferableGroups.
    /// </summary>
    public Dictionary<string, TransferableInfo> GetActiveLeafTransferables() {
        // Lists every current part, not only parts that some group names. Each part gets the first
        // group whose direct entries list it, or null when no group does. With several such
        // groups, the one that comes first depends on the group map's enumeration order.
        return Transferables.Values
                            .ToDictionary(
                                    transferable => transferable.Header.Id,
                                    transferable => TransferableInfo.CreateWithTransferable(
                                            transferable,
                                            TransferableGroups.Values.FirstOrDefault(x =>
                                                    x.Entries.Any(y => y.Type == TransferableGroupEntryType.Transferable && y.TransferableId == transferable.Header.Id))));
    }

    /// <summary>
    /// Searches the committed parts; returns null when none has the type.
    /// </summary>
    public string GetTransferableIdOfType(string type) {
        return GetTransferableIdOfType(Transferables, type);
    }

    /// <summary>
    /// Linear scan that returns the first part with the type, or null. For an additional-template
    /// type with several parts only one id comes back, which is why Clear entries and the type
    /// removals affect one part each.
    /// </summary>
    private static string GetTransferableIdOfType(
            IReadOnlyDictionary<string, Transferable> transferables,
            string type) {
        foreach (var transferable in transferables.Values) {
            if (transferable.TypeId == type) {
                return transferable.Header.Id;
            }
        }

        return null;
    }

    public string GetTransferableIdOfResourceName(string resourceName) {
        return GetTransferableIdOfResourceName(Transferables, resourceName);
    }

    /// <summary>
    /// Exact, case-sensitive comparison on the header resource name; returns the first match or
    /// null.
    /// </summary>
    private static string GetTransferableIdOfResourceName(
            IReadOnlyDictionary<string, Transferable> transferables,
            string resourceName) {
        foreach (var transferable in transferables.Values) {
            if (transferable.Header.ResourceName == resourceName) {
                return transferable.Header.Id;
            }
        }

        return null;
    }

    public string GetTransferableGroupIdOfType(string type) {
        return GetTransferableGroupIdOfType(TransferableGroups, type);
    }

    /// <summary>
    /// First group of the type in enumeration order, or null. The fallback step treats a non-null
    /// answer as the type being covered.
    /// </summary>
    private static string GetTransferableGroupIdOfType(
            IReadOnlyDictionary<string, TransferableGroup> transferableGroups,
            string type) {
        foreach (var transferableGroup in transferableGroups.Values) {
            if (transferableGroup.TypeId == type) {
                return transferableGroup.Header.Id;
            }
        }

        return null;
    }

    public List<string> GetTransferableGroupIdsOfType(string type) {
        return GetTransferableGroupIdsOfType(TransferableGroups, type);
    }

    /// <summary>
    /// Every group id of the type, in enumeration order; an empty list when none matches.
    /// </summary>
    private static List<string> GetTransferableGroupIdsOfType(
            IReadOnlyDictionary<string, TransferableGroup> transferableGroups,
            string type) {
        var result = new List<string>();

        foreach (var transferableGroup in transferableGroups.Values) {
            if (transferableGroup.TypeId == type) {
                result.Add(transferableGroup.Header.Id);
            }
        }

        return result;
    }

    /// <summary>
    /// Both type lookups throw KeyNotFoundException for an unknown group id.
    /// </summary>
    public string GetTypeOfTransferableGroup(string transferableGroupId) {
        return TransferableGroups[transferableGroupId].TypeId;
    }

    public string GetEditTypeOfTransferableGroup(string transferableGroupId) {
        return TransferableGroups[transferableGroupId].EditTypeId;
    }

    /// <summary>
    /// Get user-editable parameters of a <see cref="TransferableGroup"/> with a specified <c>transferableGroupId</c>.
    /// </summary>
    /// <returns>
    /// Key-value pairs from key of each <see cref="TransferableGroupEditableElement"/> to its parameter.
    /// </returns>
    public Dictionary<string, TransferableGroupParameterInfo> GetParametersForTransferableGroup(
            string transferableGroupId) {
        // The group must exist, and every element it lists must name a stored part.
        var transferableGroup = TransferableGroups[transferableGroupId];

        var result = new Dictionary<string, TransferableGroupParameterInfo>();
        foreach (var editableElement in transferableGroup.EditableElements.Values) {
            var key = editableElement.Key;
            // The part lookup comes before the type filter, so even a skipped element throws when
            // its part is not stored.
            var transferable = Transferables[editableElement.TransferableId];
            // Only colour, bone transform and blend shape elements are returned. Bool and template
            // elements are skipped.
            if (editableElement.Type == TransferableGroupEditableElementType.Color ||
                editableElement.Type == TransferableGroupEditableElementType.BoneTransform ||
                editableElement.Type == TransferableGroupEditableElementType.BlendShapeTransform) {
                result[key] = transferable.GetParameter(editableElement);
            }
        }

        return result;
    }

    /// <summary>
    /// Resolves the group id, then the editable element by the path key, then the part that element
    /// names. It reads the value under the element's own bone key from that part's global bone
    /// parameters. Only BoneTransformPath is handled, and any missing step throws from an indexer.
    /// </summary>
    public float GetBoneTransformParameter(string transferableGroupId, IBoneTransformPath key) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BoneTransformPath path: {
                var editableBoneTransform = transferableGroup
                                            .EditableElements[path.Key].BoneTransformElement;
                return Transferables[transferableGroup
                                     .EditableElements[path.Key].TransferableId].Collection
                                                                                .Global.BoneTransformParameters[
                    editableBoneTransform.Key];
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Same resolution chain as the getter. The value is written into the named part's global bone
    /// parameters, the dictionary whose size the replace rule uses for the avatar flag.
    /// </summary>
    public void SetBoneTransformParameter(string transferableGroupId, IBoneTransformPath key, float value) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BoneTransformPath path: {
                var editableBoneTransform = transferableGroup
                                            .EditableElements[path.Key].BoneTransformElement;
                Transferables[transferableGroup
                              .EditableElements[path.Key].TransferableId].Collection
                                                                         .Global.BoneTransformParameters[
                    editableBoneTransform.Key] = value;
                break;
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Handles two path shapes: a plain key naming a colour element, and a template path naming a
    /// template element and then a content key inside it. Both end at the Value of one entry in the
    /// owning part's common colour table.
    /// </summary>
    public UnityEngine.Color GetColorParameter(string transferableGroupId, IColorPath key) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case ColorPath path: {
                var editableElement = transferableGroup
                                      .EditableElements[path.Key];
                var editableColor = editableElement.ColorElement;
                return Transferables[editableElement.TransferableId]
                       .Collection
                       .Common.Colors[editableColor.ColorId].Value;
            }
            case TemplateColorPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                // Template paths first select the template element, then a content entry inside
                // it. The colour lives on the template element's part.
                var editableColor = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                   .ColorElement;
                return Transferables[templateElement.TransferableId]
                       .Collection
                       .Common.Colors[editableColor.ColorId].Value;
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    public bool TryGetColorParameter(string transferableGroupId, IColorPath key, out UnityEngine.Color value) {
        // Any failure, such as a missing group, element or colour, reports false with black.
        try {
            value = GetColorParameter(transferableGroupId, key);
        }
        catch (Exception) {
            value = UnityEngine.Color.black;
            return false;
        }

        return true;
    }

    /// <summary>
    /// Mirror of GetColorParameter. Only the Value of the existing colour entry changes, so the
    /// colour id stays the same and any other element pointing at that id sees the new value.
    /// </summary>
    public void SetColorParameter(string transferableGroupId, IColorPath key, UnityEngine.Color value) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case ColorPath path: {
                var editableElement = transferableGroup
                                      .EditableElements[path.Key];
                var editableColor = editableElement.ColorElement;
                Transferables[editableElement.TransferableId]
                        .Collection
                        .Common.Colors[editableColor.ColorId].Value = value;
                break;
            }
            case TemplateColorPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                var editableColor = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                   .ColorElement;
                Transferables[templateElement.TransferableId]
                        .Collection
                        .Common.Colors[editableColor.ColorId].Value = value;
                break;
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Blend shape values are stored as floats in the owning part's common float table under the
    /// element's FloatId. Plain and template paths resolve as they do for colours.
    /// </summary>
    public float GetBlendShapeTransformParameter(string transferableGroupId, IBlendShapeTransformPath key) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BlendShapeTransformPath path: {
                var editableElement = transferableGroup.EditableElements[path.Key];
                var editableBlendShapeTransform = editableElement.BlendShapeTransformElement;
                return Transferables[editableElement.TransferableId].Collection.Common.Floats[
                    editableBlendShapeTransform.FloatId].Value;
            }
            case TemplateBlendShapeTransformPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                var editableBlendShapeTransform = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                                 .BlendShapeTransformElement;
                return Transferables[templateElement.TransferableId]
                       .Collection
                       .Common.Floats[editableBlendShapeTransform.FloatId].Value;
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Mirror of the getter; it writes the float Value in place.
    /// </summary>
    public void SetBlendShapeTransformParameter(string transferableGroupId, IBlendShapeTransformPath key, float value) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BlendShapeTransformPath path: {
                var editableElement = transferableGroup.EditableElements[path.Key];
                var editableBlendShapeTransform = editableElement.BlendShapeTransformElement;
                Transferables[editableElement.TransferableId].Collection.Common.Floats[
                    editableBlendShapeTransform.FloatId].Value = value;
            }
                break;
            case TemplateBlendShapeTransformPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                var editableBlendShapeTransform = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                                 .BlendShapeTransformElement;
                Transferables[templateElement.TransferableId]
                        .Collection
                        .Common.Floats[editableBlendShapeTransform.FloatId].Value = value;
            }
                break;
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Bool values live in the owning part's common bool table under the element's BoolId. Plain
    /// and template paths resolve as they do for colours.
    /// </summary>
    public bool GetBoolParameter(string transferableGroupId, IBoolPath key) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BoolPath path: {
                var editableElement = transferableGroup.EditableElements[path.Key];
                var editableBlendShapeTransform = editableElement.BoolElement;
                return Transferables[editableElement.TransferableId].Collection.Common.Bools[
                    editableBlendShapeTransform.BoolId].Value;
            }
            case TemplateBoolPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                var editableBlendShapeTransform = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                                 .BoolElement;
                return Transferables[templateElement.TransferableId]
                       .Collection
                       .Common.Bools[editableBlendShapeTransform.BoolId].Value;
            }
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Mirror of GetBoolParameter; it writes the bool Value in place.
    /// </summary>
    public void SetBoolParameter(string transferableGroupId, IBoolPath key, bool value) {
        var transferableGroup = TransferableGroups[transferableGroupId];

        switch (key) {
            case BoolPath path: {
                var editableElement = transferableGroup.EditableElements[path.Key];
                var editableBlendShapeTransform = editableElement.BoolElement;
                Transferables[editableElement.TransferableId].Collection.Common.Bools[
                    editableBlendShapeTransform.BoolId].Value = value;
            }
                break;
            case TemplateBoolPath path: {
                var templateElement = transferableGroup
                                      .EditableElements[path.templatePath.Value];
                var editableBlendShapeTransform = templateElement.TemplateElement.Contents[path.editableElementPath.Key]
                                                                 .BoolElement;
                Transferables[templateElement.TransferableId]
                        .Collection
                        .Common.Bools[editableBlendShapeTransform.BoolId].Value = value;
            }
                break;
            default:
                throw new ArgumentException(string.Format("Unknown {0} {1}",
                                                          nameof(IBoneTransformPath),
                                                          key?.GetType()));
        }
    }

    /// <summary>
    /// Copies transferable group from another <see cref="Model"/>, and replaces corresponding <see cref="TransferableGroup"/> and <see cref="Transferables"/> in current <see cref="Model"/>.
    /// </summary>
    public void CopyAndReplaceTransferableGroup(
            Model sourceModel,
            string transferableGroupId,
            out bool needsUpdateAvatar,
            out List<Transferable> removedTransferables,
            out List<TransferableGroup> removedTransferableGroups) {
        // Working copies keep the current maps intact until the final assignment; sourceModel is
        // only read.
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        needsUpdateAvatar = false;
        removedTransferables = new List<Transferable>();

        // needsUpdateAvatar is passed by ref so that every recursive step can set it. It starts
        // false and is never reset.
        CopyAndReplaceTransferableGroupAux(
                Header,
                transferables,
                transferableGroups,
                sourceModel,
                transferableGroupId,
                ref needsUpdateAvatar,
                removedTransferables);

        removedTransferableGroups = new List<TransferableGroup>();
        // Normalisation then drops groups that the copy made invalid, together with
        // additional-template parts that only those groups listed. For example, an existing group
        // that listed a part of a type the copy evicted is dropped.
        NormalizeTransferablesAndTransferableGroups(
                transferables,
                transferableGroups,
                out var removedTransferablesInner,
                removedTransferableGroups);
        removedTransferables.AddRange(removedTransferablesInner);

        _transferables = transferables;
        _transferableGroups = transferableGroups;
    }

    private static void CopyAndReplaceTransferableGroupAux(
            SpecificHeader header,
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            Model sourceModel,
            string transferableGroupId,
            ref bool needsUpdateAvatar,
            List<Transferable> removedTransferables) {
        // The source group is deep-cloned, so later edits do not touch sourceModel. Nested groups
        // are copied recursively; recommended groups are copied only when the source model has
        // them.
        var transferableGroup = sourceModel.TransferableGroups[transferableGroupId].CloneSpecificDeep();
        // A group already stored under this id is overwritten and is not reported as removed.
        transferableGroups[transferableGroupId] = transferableGroup;
        foreach (var entry in transferableGroup.Entries) {
            switch (entry.Type) {
                case TransferableGroupEntryType.Transferable: {
                    // Each part is deep-cloned from the source model and then goes through the
                    // normal replacement rule, which can remove parts of the same type here.
                    var transferable = sourceModel.Transferables[entry.TransferableId].CloneSpecificDeep();
                    ReplaceTransferable(transferables, transferable, out var needsUpdateAvatarInner, out var removedTransferablesInner);
                    if (needsUpdateAvatarInner) {
                        needsUpdateAvatar = true;
                    }

                    removedTransferables.AddRange(removedTransferablesInner);
                    break;
                }

                case TransferableGroupEntryType.TransferableGroup:
                    // A nested id must exist in sourceModel or its indexer throws, and this
                    // model's maps are then left unchanged.
                    CopyAndReplaceTransferableGroupAux(
                            header,
                            transferables,
                            transferableGroups,
                            sourceModel,
                            entry.TransferableGroupId,
                            ref needsUpdateAvatar,
                            removedTransferables);
                    break;

                // Clear entries act on the target's working parts, so a part copied by an earlier
                // entry of the same group can be removed again here.
                case TransferableGroupEntryType.Clear: {
                    var transferableId = GetTransferableIdOfType(transferables, entry.ClearingTransferableType);
                    if (transferableId != null) {
                        RemoveTransferable(header, transferables, transferableGroups, transferableId, out var needsUpdateAvatarInner, out var removedTransferable, new List<TransferableGroup>());
                        if (needsUpdateAvatarInner) {
                            needsUpdateAvatar = true;
                        }

                        removedTransferables.Add(removedTransferable);
                    }

                    break;
                }

                case TransferableGroupEntryType.ClearByResourceName: {
                    var transferableId = GetTransferableIdOfResourceName(transferables, entry.ClearingTransferableResourceName);
                    if (transferableId != null) {
                        RemoveTransferable(header, transferables, transferableGroups, transferableId, out var needsUpdateAvatarInner, out var removedTransferable, new List<TransferableGroup>());
                        if (needsUpdateAvatarInner) {
                            needsUpdateAvatar = true;
                        }

                        removedTransferables.Add(removedTransferable);
                    }

                    break;
                }

                // When copied, a recommended group replaces any group the target stores under that
                // id. The async loader, by contrast, skips ids that are already present.
                case TransferableGroupEntryType.RecommendedTransferableGroup: {
                    if (sourceModel.TransferableGroups.ContainsKey(entry.RecommendedTransferableGroupId)) {
                        CopyAndReplaceTransferableGroupAux(
                                header,
                                transferables,
                                transferableGroups,
                                sourceModel,
                                entry.RecommendedTransferableGroupId,
                                ref needsUpdateAvatar,
                                removedTransferables);
                    }

                    break;
                }

                default:
                    throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Removes a group and everything it brings: its listed parts, the first match of each Clear
    /// entry, nested groups and stored recommended groups. Working copies are committed only after
    /// normalisation, so a missing listed part throws before anything changes.
    /// </summary>
    public void RemoveTransferableGroup(
            string transferableGroupId,
            out bool needsUpdateAvatar,
            out List<Transferable> removedTransferables,
            out List<TransferableGroup> removedTransferableGroups) {
        var transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value);
        var transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value);

        needsUpdateAvatar = false;
        removedTransferables = new List<Transferable>();
        var removedTransferableGroupsPartial = new List<TransferableGroup>();
        RemoveTransferableGroupAux(
                Header,
                transferables,
                transferableGroups,
                transferableGroupId,
                ref needsUpdateAvatar,
                removedTransferables,
                removedTransferableGroupsPartial);

        // Normalisation then drops other groups that listed a part removed here, such as a sibling
        // sharing one part with the removed group. Additional-template parts that only those
        // groups referred to go as well.
        var removedTransferableGroupsFurther = new List<TransferableGroup>();
        NormalizeTransferablesAndTransferableGroups(
                transferables,
                transferableGroups,
                out var removedTransferablesInner,
                removedTransferableGroupsFurther);
        removedTransferables.AddRange(removedTransferablesInner);
        // Groups removed explicitly are listed first, followed by those dropped by normalisation.
        removedTransferableGroups = removedTransferableGroupsPartial.Concat(removedTransferableGroupsFurther).ToList();

        _transferables = transferables;
        _transferableGroups = transferableGroups;
    }

    private static void RemoveTransferableGroupAux(
            SpecificHeader header,
            Dictionary<string, Transferable> transferables,
            Dictionary<string, TransferableGroup> transferableGroups,
            string transferableGroupId,
            ref bool needsUpdateAvatar,
            List<Transferable> removedTransferables,
            List<TransferableGroup> removedTransferableGroups) {
        // The group is removed before its entries are processed. An entry that refers to the group
        // again, directly or through a recommendation, is therefore not processed twice. A nested
        // group id that is missing throws from the indexer.
        var transferableGroup = transferableGroups[transferableGroupId];
        transferableGroups.Remove(transferableGroupId);
        removedTransferableGroups.Add(transferableGroup);

        foreach (var entry in transferableGroup.Entries) {
            switch (entry.Type) {
                case TransferableGroupEntryType.Transferable: {
                    // A directly listed part that has already been removed throws here, with the
                    // model id in the message.
                    RemoveTransferable(
                            header,
                            transferables,
                            transferableGroups,
                            entry.TransferableId,
                            out var needsUpdateAvatarInner,
                            out var removedTransferable,
                            removedTransferableGroups);
                    if (needsUpdateAvatarInner) {
                        needsUpdateAvatar = true;
                    }

                    removedTransferables.Add(removedTransferable);
                    break;
                }

                case TransferableGroupEntryType.TransferableGroup:
                    RemoveTransferableGroupAux(
                            header,
                            transferables,
                            transferableGroups,
                            entry.TransferableGroupId,
                            ref needsUpdateAvatar,
                            removedTransferables,
                            removedTransferableGroups);
                    break;

                // A Clear entry inside a removed group removes the first part of that type still
                // present, whether or not any group lists it.
                case TransferableGroupEntryType.Clear: {
                    var transferableId = GetTransferableIdOfType(transferables, entry.ClearingTransferableType);
                    if (transferableId != null) {
                        RemoveTransferable(header, transferables, transferableGroups, transferableId, out var needsUpdateAvatarInner, out var removedTransferable, removedTransferableGroups);
                        if (needsUpdateAvatarInner) {
                            needsUpdateAvatar = true;
                        }

                        removedTransferables.Add(removedTransferable);
                    }

                    break;
                }

                case TransferableGroupEntryType.ClearByResourceName: {
                    var transferableId = GetTransferableIdOfResourceName(transferables, entry.ClearingTransferableResourceName);
                    if (transferableId != null) {
                        RemoveTransferable(header, transferables, transferableGroups, transferableId, out var needsUpdateAvatarInner, out var removedTransferable, removedTransferableGroups);
                        if (needsUpdateAvatarInner) {
                            needsUpdateAvatar = true;
                        }

                        removedTransferables.Add(removedTransferable);
                    }

                    break;
                }

                case TransferableGroupEntryType.RecommendedTransferableGroup: {
                    // Recommended groups are removed along with this group, but only when they are
                    // still present.
                    if (transferableGroups.ContainsKey(entry.RecommendedTransferableGroupId)) {
                        RemoveTransferableGroupAux(
                                header,
                                transferables,
                                transferableGroups,
                                entry.RecommendedTransferableGroupId,
                                ref needsUpdateAvatar,
                                removedTransferables,
                                removedTransferableGroups);
                    }

                    break;
                }

                default:
                    throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// Sets the three colours on every hair material reached from parts with the two all-hair type
    /// ids; parts of other types are untouched.
    /// </summary>
    public void SetAllHairColor(UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color highlightColor) {
        SetAllHairColor(this, Transferables, color, shadeColor, highlightColor);
    }

    /// <summary>
    /// Static form that takes the model and parts as arguments with the type ids fixed; it only
    /// forwards to SetHairColor.
    /// </summary>
    private static void SetAllHairColor(Model model,
                                        IReadOnlyDictionary<string, Transferable> transferables,
                                        UnityEngine.Color color,
                                        UnityEngine.Color shadeColor,
                                        UnityEngine.Color highlightColor) {
        SetHairColor(model,
                     transferables,
                     new[] {"TransferableType.F00.AllHair", "TransferableType.M00.AllHair"},
                     color,
                     shadeColor,
                     highlightColor);
    }

    /// <summary>
    /// Front-hair counterpart: the same three colours, applied to parts with the front-hair type
    /// ids.
    /// </summary>
    public void SetFrontHairColor(UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color highlightColor) {
        SetFrontHairColor(this, Transferables, color, shadeColor, highlightColor);
    }

    private static void SetFrontHairColor(Model model,
                                          IReadOnlyDictionary<string, Transferable> transferables,
                                          UnityEngine.Color color,
                                          UnityEngine.Color shadeColor,
                                          UnityEngine.Color highlightColor) {
        SetHairColor(model,
                     transferables,
                     new[] {"TransferableType.F00.HairFront", "TransferableType.M00.HairFront"},
                     color,
                     shadeColor,
                     highlightColor);
    }

    /// <summary>
    /// Back-hair counterpart: the same three colours, applied to parts with the back-hair type ids.
    /// </summary>
    public void SetBackHairColor(UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color highlightColor) {
        SetBackHairColor(this, Transferables, color, shadeColor, highlightColor);
    }

    private static void SetBackHairColor(Model model,
                                         IReadOnlyDictionary<string, Transferable> transferables,
                                         UnityEngine.Color color,
                                         UnityEngine.Color shadeColor,
                                         UnityEngine.Color highlightColor) {
        SetHairColor(model,
                     transferables,
                     new[] {"TransferableType.F00.HairBack", "TransferableType.M00.HairBack"},
                     color,
                     shadeColor,
                     highlightColor);
    }

    /// <summary>
    /// Base-hair counterpart. Base hair parts also contribute the materials set by their overridden
    /// parts, as CollectHairMaterials shows.
    /// </summary>
    public void SetBaseHairColor(UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color highlightColor) {
        SetBaseHairColor(this, Transferables, color, shadeColor, highlightColor);
    }

    private static void SetBaseHairColor(Model model,
                                         IReadOnlyDictionary<string, Transferable> transferables,
                                         UnityEngine.Color color,
                                         UnityEngine.Color shadeColor,
                                         UnityEngine.Color highlightColor) {
        SetHairColor(model,
                     transferables,
                     new[] {"TransferableType.F00.BaseHair", "TransferableType.M00.BaseHair"},
                     color,
                     shadeColor,
                     highlightColor);
    }

    /// <summary>
    /// Each matching part collects its own references, so a shared hair material used by several
    /// parts is written once per part, each time with the same values.
    /// </summary>
    private static void SetHairColor(Model model,
                                     IReadOnlyDictionary<string, Transferable> transferables,
                                     string[] typeIds,
                                     UnityEngine.Color color,
                                     UnityEngine.Color shadeColor,
                                     UnityEngine.Color highlightColor) {
        foreach (var transferable in transferables.Values) {
            if (typeIds.Contains(transferable.TypeId)) {
                var hairMaterials = CollectHairMaterials(transferable);
                SetColorToHairMaterials(model, transferable, hairMaterials, color, shadeColor, highlightColor);
            }
        }
    }

    /// <summary>
    /// Gathers every hair material reference a part uses: brush groups, their unpaired or paired
    /// strands, and procedural groups and their strands. For the base hair types it adds the
    /// materials set by active part overrides. The set keeps equal references once.
    /// </summary>
    private static HashSet<HairMaterialReference> CollectHairMaterials(Transferable transferable) {
        var hairMaterialReferences = new HashSet<HairMaterialReference>();

        var hair = transferable.Collection.Addition.Hair;
        foreach (var brushHairGroup in hair.BrushHairGroups) {
            hairMaterialReferences.Add(brushHairGroup.ParameterSet.HairMaterialReference);
            foreach (var brushHairGrouplet in brushHairGroup.Children) {
                // An unknown grouplet type throws and stops collection for the whole part.
                switch (brushHairGrouplet.GroupletType) {
                    case BrushHairGroupletType.UnpairedGrouplet:
                        hairMaterialReferences.Add(brushHairGrouplet.UnpairedGrouplet.Hair.ParameterSet.HairMaterialReference);
                        break;

                    case BrushHairGroupletType.PairedGrouplet:
                        hairMaterialReferences.Add(brushHairGrouplet.PairedGrouplet.Hair0.ParameterSet.HairMaterialReference);
                        hairMaterialReferences.Add(brushHairGrouplet.PairedGrouplet.Hair1.ParameterSet.HairMaterialReference);
                        break;

                    default:
                        throw new InvalidOperationException();
                }
            }
        }

        foreach (var proceduralHairGroup in hair.ProceduralHairGroups) {
            hairMaterialReferences.Add(proceduralHairGroup.ParameterSet.HairMaterialReference);
            foreach (var proceduralHair in proceduralHairGroup.Children) {
                hairMaterialReferences.Add(proceduralHair.ParameterSet.HairMaterialReference);
            }
        }

        // TransferableType.F00.BaseHair, TransferableType.M00.BaseHair have transferable materials
        if (transferable.TypeId == "TransferableType.F00.BaseHair" ||
            transferable.TypeId == "TransferableType.M00.BaseHair") {
            // Only overrides whose status is Override contribute, and within them only material
            // overrides also in Override status. Each such id becomes a transferable-material
            // reference.
            foreach (var partGroup in transferable.Collection.Base.PartGroups.Values) {
                foreach (var partOverride in partGroup.PartOverrides.Values) {
                    if (partOverride.Status == PartOverrideStatus.Override) {
                        foreach (var overrideMaterialId in partOverride.OverridePart.MaterialOverrides.Values
                                                                       .Where(x => x.Status == NonRemovableOverrideStatus.Override)
                                                                       .Select(x => x.OverrideWithDisableFlag.OverrideValueId)) {
                            hairMaterialReferences.Add(HairMaterialReference.CreateTransferableMaterial(overrideMaterialId));
                        }
                    }
                }
            }
        }

        // Strand references can be null, meaning the strand inherits the group material. That null
        // is collected along with the others and is removed here.
        hairMaterialReferences.Remove(null);
        return hairMaterialReferences;
    }

    /// <summary>
    /// For each reference, finds the material and the colour table it writes into. Shared
    /// references use the base collection's materials and colours; transferable references use the
    /// part's own. The parameters named Color, ShadeColor and EmissionColor each give a colour id
    /// in that table, and the highlight colour goes into the emission entry.
    /// </summary>
    private static void SetColorToHairMaterials(
            Model model,
            Transferable transferable,
            IEnumerable<HairMaterialReference> hairMaterialReferences,
            UnityEngine.Color color, UnityEngine.Color shadeColor, UnityEngine.Color highlightColor) {
        foreach (var hairMaterialReference in hairMaterialReferences) {
            // Obtain Material and ColorVariables
            Material material;
            IReadOnlyDictionary<string, Color> colors;
            // A reference of neither kind throws, possibly after earlier references in the set
            // were already written.
            switch (hairMaterialReference.Type) {
                case HairMaterialReferenceType.SharedHairMaterial:
                    var hairMaterialId = hairMaterialReference.SharedHairMaterialId;
                    // A shared id that no longer exists falls back to the default hair material,
                    // so colours still land on a material that exists.
                    if (!model.BaseCollection.Global.HairMaterials.ContainsKey(hairMaterialId)) {
                        hairMaterialId = model.BaseCollection.Global.GetDefaultHairMaterialId();
                    }

                    // The material is taken from the base collection's common material table by
                    // the shared hair material id, after the fallback above.
                    material = model.BaseCollection.Common.Materials[hairMaterialId];
                    colors = model.BaseCollection.Common.Colors;
                    break;

                case HairMaterialReferenceType.TransferableMaterial:
                    material = transferable.Collection.Common.Materials[hairMaterialReference.TransferableMaterialId];
                    colors = transferable.Collection.Common.Colors;
                    break;

                default:
                    throw new InvalidOperationException(string.Format("Unknown HairMaterrialReferenceType: {0}",
                                                                      hairMaterialReference.Type));
            }

            // Set colors
            var colorId = material.ColorOverrideParameters["Color"].OverrideWithDisableFlag.OverrideValueId;
            // A material that lacks any of the three parameter keys throws at that lookup, after
            // earlier colours of the same material were already written.
            colors[colorId].Value = color;

            var shadeColorId = material.ColorOverrideParameters["ShadeColor"].OverrideWithDisableFlag.OverrideValueId;
            colors[shadeColorId].Value = shadeColor;

            var emissionColorId = material.ColorOverrideParameters["EmissionColor"].OverrideWithDisableFlag.OverrideValueId;
            colors[emissionColorId].Value = highlightColor;
        }
    }

    /// <summary>
    /// Resolves the first collected reference the same way SetColorToHairMaterials does and reads
    /// its three colours. It returns false with clear colours when the part has no hair references
    /// at all.
    /// </summary>
    private static bool GetRepresentativeHairColor(Model model,
                                                   Transferable transferable,
                                                   out UnityEngine.Color color,
                                                   out UnityEngine.Color shadeColor,
                                                   out UnityEngine.Color highlightColor) {
        var hairMaterialReferences = CollectHairMaterials(transferable);

        // The references come from a HashSet, whose order is not defined. The colour returned is
        // from whichever reference comes first, and the method returns on the first one.
        foreach (var hairMaterialReference in hairMaterialReferences) {
            // Obtain Material and ColorVariables
            Material material;
            IReadOnlyDictionary<string, Color> colors;
            switch (hairMaterialReference.Type) {
                case HairMaterialReferenceType.SharedHairMaterial:
                    var hairMaterialId = hairMaterialReference.SharedHairMaterialId;
                    if (!model.BaseCollection.Global.HairMaterials.ContainsKey(hairMaterialId)) {
                        hairMaterialId = model.BaseCollection.Global.GetDefaultHairMaterialId();
                    }

                    material = model.BaseCollection.Common.Materials[hairMaterialId];
                    colors = model.BaseCollection.Common.Colors;
                    break;

                case HairMaterialReferenceType.TransferableMaterial:
                    material = transferable.Collection.Common.Materials[hairMaterialReference.TransferableMaterialId];
                    colors = transferable.Collection.Common.Colors;
                    break;

                default:
                    throw new InvalidOperationException(string.Format("Unknown HairMaterrialReferenceType: {0}",
                                                                      hairMaterialReference.Type));
            }

            // Get colors
            var colorId = material.ColorOverrideParameters["Color"].OverrideWithDisableFlag.OverrideValueId;
            color = colors[colorId].Value;

            var shadeColorId = material.ColorOverrideParameters["ShadeColor"].OverrideWithDisableFlag.OverrideValueId;
            shadeColor = colors[shadeColorId].Value;

            var emissionColorId = material.ColorOverrideParameters["EmissionColor"].OverrideWithDisableFlag.OverrideValueId;
            highlightColor = colors[emissionColorId].Value;
            return true;
        }

        color = UnityEngine.Color.clear;
        shadeColor = UnityEngine.Color.clear;
        highlightColor = UnityEngine.Color.clear;
        return false;
    }

    /// <summary>
    /// Scans parts in enumeration order and returns the colours of the first all-hair part that
    /// yields any; otherwise returns false with clear colours.
    /// </summary>
    public bool GetRepresentativeAllHairColor(out UnityEngine.Color color,
                                              out UnityEngine.Color shadeColor,
                                              out UnityEngine.Color highlightColor) {
        foreach (Transferable transferable in Transferables.Values) {
            if (transferable.TypeId == "TransferableType.F00.AllHair" ||
                transferable.TypeId == "TransferableType.M00.AllHair") {
                if (GetRepresentativeHairColor(this, transferable, out color, out shadeColor, out highlightColor)) {
                    return true;
                }
            }
        }

        color = UnityEngine.Color.clear;
        shadeColor = UnityEngine.Color.clear;
        highlightColor = UnityEngine.Color.clear;
        return false;
    }

    /// <summary>
    /// Front-hair counterpart of the all-hair scan, with the same clear-colour result when nothing
    /// matches.
    /// </summary>
    public bool GetRepresentativeFrontHairColor(out UnityEngine.Color color,
                                                out UnityEngine.Color shadeColor,
                                                out UnityEngine.Color highlightColor) {
        foreach (Transferable transferable in Transferables.Values) {
            if (transferable.TypeId == "TransferableType.F00.HairFront" ||
                transferable.TypeId == "TransferableType.M00.HairFront") {
                if (GetRepresentativeHairColor(this, transferable, out color, out shadeColor, out highlightColor)) {
                    return true;
                }
            }
        }

        color = UnityEngine.Color.clear;
        shadeColor = UnityEngine.Color.clear;
        highlightColor = UnityEngine.Color.clear;
        return false;
    }

    /// <summary>
    /// Back-hair counterpart of the all-hair scan, with the same clear-colour result when nothing
    /// matches.
    /// </summary>
    public bool GetRepresentativeBackHairColor(out UnityEngine.Color color,
                                               out UnityEngine.Color shadeColor,
                                               out UnityEngine.Color highlightColor) {
        foreach (Transferable transferable in Transferables.Values) {
            if (transferable.TypeId == "TransferableType.F00.HairBack" ||
                transferable.TypeId == "TransferableType.M00.HairBack") {
                if (GetRepresentativeHairColor(this, transferable, out color, out shadeColor, out highlightColor)) {
                    return true;
                }
            }
        }

        color = UnityEngine.Color.clear;
        shadeColor = UnityEngine.Color.clear;
        highlightColor = UnityEngine.Color.clear;
        return false;
    }

    /// <summary>
    /// Scans parts in enumeration order and returns at the first brush grouplet. Procedural hair is
    /// not examined, and null comes back when no part has a brush grouplet.
    /// </summary>
    public BrushHairParameterSet GetRepresentativeBrushHairParameterSet() {
        foreach (Transferable transferable in Transferables.Values) {
            Hair hair = transferable.Collection.Addition.Hair;
            foreach (BrushHairGrouplet grouplet in hair.BrushHairGroups.SelectMany(x => x.Children)) {
                switch (grouplet.GroupletType) {
                    case BrushHairGroupletType.UnpairedGrouplet:
                        return grouplet.UnpairedGrouplet.Hair.ParameterSet;
                    // The first grouplet found anywhere is used. A paired grouplet yields its
                    // first hair.
                    case BrushHairGroupletType.PairedGrouplet:
                        return grouplet.PairedGrouplet.Hair0.ParameterSet;
                    default:
                        throw new InvalidOperationException($"Unknown grouplet type: {grouplet.GroupletType}");
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Base-hair counterpart of the scan. A base hair part can also answer from an overridden part
    /// material.
    /// </summary>
    public bool GetRepresentativeBaseHairColor(out UnityEngine.Color color,
                                               out UnityEngine.Color shadeColor,
                                               out UnityEngine.Color highlightColor) {
        foreach (Transferable transferable in Transferables.Values) {
            if (transferable.TypeId == "TransferableType.F00.BaseHair" ||
                transferable.TypeId == "TransferableType.M00.BaseHair") {
                if (GetRepresentativeHairColor(this, transferable, out color, out shadeColor, out highlightColor)) {
                    return true;
                }
            }
        }

        color = UnityEngine.Color.clear;
        shadeColor = UnityEngine.Color.clear;
        highlightColor = UnityEngine.Color.clear;
        return false;
    }

    /// <summary>
    /// Wraps a new empty brush group and appends it to the end of the part's ordered hair groups
    /// under its id. The part must be stored or the indexer throws.
    /// </summary>
    internal void AddBrushHairGroup(
            string transferableId,
            string hairGroupId,
            string transformId,
            Protobuf.LocalizedString name,
            BrushHairGroupParameterSet parameterSet,
            Guide guide) {
        var transferable = Transferables[transferableId];
        var brushHairGroup = BrushHairGroup.CreateEmpty(
            hairGroupId,
            transformId,
            name,
            parameterSet,
            guide);

        transferable.Collection.Addition.Hair.HairGroups.AddLast(brushHairGroup.Id,
                                                                 HairGroup.CreateBrushHairGroup(brushHairGroup));
    }

    internal void AddProceduralHairGroup(
            string transferableId,
            string hairGroupId,
            string transformId,
            Protobuf.LocalizedString name,
            ProceduralHairGroupParameterSet parameterSet,
            Guide guide) {
        var transferable = Transferables[transferableId];
        var proceduralHairGroup = ProceduralHairGroup.CreateEmpty(
            hairGroupId,
            transformId,
            name,
            parameterSet,
            guide);

        // The ring is generated from the guide before the group is added. The boolean passed here
        // is false, unlike the guide update, which passes true.
        var generalizedCylinder = proceduralHairGroup.Guide.GenerateGeneralizedCylinder();
        ProceduralHairUtil.GenerateHairRing(
            proceduralHairGroup,
            generalizedCylinder,
            false,
            null);

        // Appended to the end of the ordered hair groups, as in the brush variant.
        transferable.Collection.Addition.Hair.HairGroups.AddLast(proceduralHairGroup.Id,
                                                                 HairGroup.CreateProceduralHairGroup(proceduralHairGroup));
    }

    /// <summary>
    /// Lists the ids of parts whose TypeId is one of the hair types in the switch, in enumeration
    /// order; parts of any other type are skipped.
    /// </summary>
    internal List<string> GetHairTransferableIds() {
        var hairTransferableIds = new List<string>();
        foreach (var transferable in Transferables.Values) {
            switch (transferable.TypeId) {
                case "TransferableType.F00.BaseHair":
                case "TransferableType.F00.HairFront":
                case "TransferableType.F00.HairBack":
                case "TransferableType.M00.BaseHair":
                case "TransferableType.M00.AllHair":
                // The list covers these hair types only. Other hair-like types are not reported.
                case "TransferableType.N00.AllHair":
                case "TransferableType.N00.HairFront":
                case "TransferableType.N00.HairBack":
                case "TransferableType.N00.BaseHair":
                case "TransferableType.N00.HairTied":
                case "TransferableType.N00.HairAhoge":
                case "TransferableType.N00.HairHanege":
                case "TransferableType.N00.HairSideburns":
                    hairTransferableIds.Add(transferable.Header.Id);
                    break;
            }
        }

        return hairTransferableIds;
    }

    /// <summary>
    /// Builds a mesh from the group's guide; brush and procedural groups both reach this through
    /// GetHairGroup.
    /// </summary>
    internal UnresolvedMesh GenerateHairGroupGuideMesh(IHairGroupPath hairGroupPath) {
        return GetHairGroup(hairGroupPath).Guide.GenerateMesh();
    }

    internal UnresolvedMesh GenerateHairMesh(IHairStrandPath hairStrandPath) {
        // The part's collection is read once and passed, with the group and the strand, to build
        // the strand mesh without bones.
        var collection = Transferables[hairStrandPath.TransferableId].Collection;

        UnresolvedMesh hairMesh;
        switch (hairStrandPath) {
            case BrushHairStrandPath brushHairStrandPath: {
                var hairGroup = GetBrushHairGroup(brushHairStrandPath.HairGroupPath);
                var hair = GetBrushHairStrand(brushHairStrandPath);
                hairMesh = HairUtil.ConstructMesh(HairUtil.HairParameterSet.CreateWithoutBones(collection, hairGroup, hair));
            }

                break;

            case ProceduralHairStrandPath proceduralHairStrandPath: {
                var hairGroup = GetProceduralHairGroup(proceduralHairStrandPath.HairGroupPath);
                var hair = GetProceduralHairStrand(proceduralHairStrandPath);
                hairMesh = HairUtil.ConstructMesh(HairUtil.HairParameterSet.CreateWithoutBones(collection, hairGroup, hair));
            }
                break;

            default:
                throw new InvalidOperationException();
        }

        // The strand mesh has a single bind pose with the identity matrix, bound to the head
        // joint. The whole strand therefore moves rigidly with that one bone, and no per-strand
        // hair bones are involved.
        hairMesh.Bindposes = new[] {Matrix4x4.identity};
        hairMesh.BoneNames = new[] {new UnresolvedBoneId("J_Bip_C_Head")};
        return hairMesh;
    }

    /// <summary>
    /// Counts raw guide points only; the offset list may be shorter, as GetHairGuideCylinderPoint
    /// allows.
    /// </summary>
    internal int GetCountOfHairGuideCylinderPoint(IHairGroupPath hairGroupPath) {
        return GetHairGroup(hairGroupPath).Guide.RawCylinderPoints.Count;
    }

    /// <summary>
    /// Dispatches on the runtime type of path to the matching overload. Any other object, including
    /// null, gives false.
    /// </summary>
    public bool GetIsPathValidGeneric(object path) {
        switch (path) {
            case MaterialPath materialPath:
                return GetIsPathValid(materialPath);
            case SharedHairMaterialPath sharedHairMaterialPath:
                return GetIsPathValid(sharedHairMaterialPath);
            case BrushHairGroupPath brushHairGroupPath:
                return GetIsPathValid(brushHairGroupPath);
            case BrushHairGroupletPath brushHairGroupletPath:
                return GetIsPathValid(brushHairGroupletPath);
            case BrushHairStrandPath brushHairStrandPath:
                return GetIsPathValid(brushHairStrandPath);
            case ProceduralHairGroupPath proceduralHairGroupPath:
                return GetIsPathValid(proceduralHairGroupPath);
            case ProceduralHairStrandPath proceduralHairStrandPath:
                return GetIsPathValid(proceduralHairStrandPath);
            case HairBoneGroupPath hairBoneGroupPath:
                return GetIsPathValid(hairBoneGroupPath);
            case EditableImagePath editableImagePath:
                return GetIsPathValid(editableImagePath);
            case EditableImageLayerGroupPath editableImageLayerGroupPath:
                return GetIsPathValid(editableImageLayerGroupPath);
            case EditableImageRasterLayerPath editableImageRasterLayerPath:
                return GetIsPathValid(editableImageRasterLayerPath);
            case PartGroupPath partGroupPath:
                return GetIsPathValid(partGroupPath);
            case PartPath partPath:
                return GetIsPathValid(partPath);
            default:
                return false;
        }
    }

    public bool GetIsPathValid(MaterialPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Common.Materials.TryGetValue(path.MaterialId, out _);
    }

    /// <summary>
    /// Checks the base collection's hair materials only; no part id is involved.
    /// </summary>
    public bool GetIsPathValid(SharedHairMaterialPath path) {
        return BaseCollection.Global.HairMaterials.TryGetValue(path.SharedHairMaterialId, out _);
    }

    /// <summary>
    /// The group must exist and be a brush group; a procedural group under the same id gives false.
    /// </summary>
    public bool GetIsPathValid(BrushHairGroupPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairGroups.TryGetValue(path.HairGroupId, out var hairGroup) &&
               hairGroup.GroupType == HairGroupType.BrushHairGroup;
    }

    public bool GetIsPathValid(BrushHairGroupletPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairGroups.TryGetValue(path.HairGroupId, out var hairGroup) &&
               hairGroup.GroupType == HairGroupType.BrushHairGroup &&
               hairGroup.BrushHairGroup.ChildrenMap.TryGetValue(path.HairGroupletId, out _);
    }

    /// <summary>
    /// The strand is found by scanning the grouplet's strands for a matching id.
    /// </summary>
    public bool GetIsPathValid(BrushHairStrandPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairGroups.TryGetValue(path.HairGroupId, out var hairGroup) &&
               hairGroup.GroupType == HairGroupType.BrushHairGroup &&
               hairGroup.BrushHairGroup.ChildrenMap.TryGetValue(path.HairGroupletId, out var grouplet) &&
               grouplet.Strands.Where(strand => strand.Id == path.HairStrandId).Count() != 0;
    }

    public bool GetIsPathValid(ProceduralHairGroupPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairGroups.TryGetValue(path.HairGroupId, out var hairGroup) &&
               hairGroup.GroupType == HairGroupType.ProceduralHairGroup;
    }

    /// <summary>
    /// Procedural strands are looked up directly in the group's children map by strand id.
    /// </summary>
    public bool GetIsPathValid(ProceduralHairStrandPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairGroups.TryGetValue(path.HairGroupId, out var hairGroup) &&
               hairGroup.GroupType == HairGroupType.ProceduralHairGroup &&
               hairGroup.ProceduralHairGroup.ChildrenMap.TryGetValue(path.HairStrandId, out _);
    }

    public bool GetIsPathValid(HairBoneGroupPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Addition.Hair.HairBoneGroups.TryGetValue(path.BoneGroupId, out _);
    }

    /// <summary>
    /// The image must exist and be of the editable kind.
    /// </summary>
    public bool GetIsPathValid(EditableImagePath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Common.Images.TryGetValue(path.ImageId, out var image) &&
               image.Type == ImageType.EditableImage;
    }

    public bool GetIsPathValid(EditableImageLayerTreePath path) {
        return TryGetCollection(path.EditableImagePath.TransferableId, out var collection) &&
               collection.Common.Images.TryGetValue(path.EditableImagePath.ImageId, out var image) &&
               image.EditableImage.RootLayerGroup.GetLayerTree(path.NodeId) != null;
    }

    public bool GetIsPathValid(EditableImageLayerGroupPath path) {
        return TryGetCollection(path.EditableImagePath.TransferableId, out var collection) &&
               collection.Common.Images.TryGetValue(path.EditableImagePath.ImageId, out var image) &&
               image.Type == ImageType.EditableImage && image.EditableImage.RootLayerGroup.GetLayerGroup(path.NodeId) != null;
    }

    public bool GetIsPathValid(EditableImageRasterLayerPath path) {
        return TryGetCollection(path.EditableImagePath.TransferableId, out var collection) &&
               collection.Common.Images.TryGetValue(path.EditableImagePath.ImageId, out var image) &&
               image.Type == ImageType.EditableImage && image.EditableImage.RootLayerGroup.GetRasterLayer(path.NodeId) != null;
    }

    public bool GetIsPathValid(PartGroupPath path) {
        return TryGetCollection(path.TransferableId, out var collection) &&
               collection.Base.PartGroups.TryGetValue(path.PartGroupId, out _);
    }

    /// <summary>
    /// A part counts as present only when its override entry is in Override status, although
    /// GetPart reads the override part whatever its status.
    /// </summary>
    public bool GetIsPathValid(PartPath path) {
        return TryGetCollection(path.PartGroupPath.TransferableId, out var collection) &&
               collection.Base.PartGroups.TryGetValue(path.PartGroupPath.PartGroupId, out var partGroup) &&
               partGroup.PartOverrides.TryGetValue(path.PartId, out var partOverride) &&
               partOverride.Status == PartOverrideStatus.Override;
    }

    /// <summary>
    /// Throws when the part or group is missing, through GetCollection or the hair group indexer.
    /// </summary>
    public BrushHairGroup GetBrushHairGroup(BrushHairGroupPath hairGroupPath) {
        return GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairGroups[hairGroupPath.HairGroupId].BrushHairGroup;
    }

    public void SetBrushHairGroup(BrushHairGroupPath hairGroupPath, BrushHairGroup brushHairGroup) {
        // The group id must equal the path key, so that the dictionary key and the stored id stay
        // the same.
        if (brushHairGroup.Id != hairGroupPath.HairGroupId) {
            throw new ArgumentException("brushHairGroup.Id != hairGroupPath.HairGroupId");
        }

        // The slot gets a new wrapper around the passed group. A group read earlier through
        // GetBrushHairGroup is no longer the stored one unless it is the same object.
        GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairGroups[hairGroupPath.HairGroupId] =
                HairGroup.CreateBrushHairGroup(brushHairGroup);
    }

    public ProceduralHairGroup GetProceduralHairGroup(ProceduralHairGroupPath hairGroupPath) {
        return GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairGroups[hairGroupPath.HairGroupId].ProceduralHairGroup;
    }

    /// <summary>
    /// Same id check and wrapper replacement as the brush setter.
    /// </summary>
    public void SetProceduralHairGroup(ProceduralHairGroupPath hairGroupPath, ProceduralHairGroup proceduralHairGroup) {
        if (proceduralHairGroup.Id != hairGroupPath.HairGroupId) {
            throw new ArgumentException("proceduralHairGroup.Id != hairGroupPath.HairGroupId");
        }

        GetCollection(hairGroupPath.TransferableId).Addition.Hair.HairGroups[hairGroupPath.HairGroupId] =
                HairGroup.CreateProceduralHairGroup(proceduralHairGroup);
    }

    /// <summary>
    /// Null throws ArgumentNullException; an unrecognised path kind throws a plain Exception naming
    /// the path.
    /// </summary>
    public IHairGroup GetHairGroup(IHairGroupPath hairGroupPath) {
        switch (hairGroupPath) {
            case null:
                throw new ArgumentNullException(nameof(hairGroupPath));

            case BrushHairGroupPath brushHairGroupPath:
                return GetBrushHairGroup(brushHairGroupPath);
            case ProceduralHairGroupPath proceduralHairGroupPath:
                return GetProceduralHairGroup(proceduralHairGroupPath);

            default:
                throw new Exception($"Unknown {nameof(IHairGroupPath)}: {hairGroupPath}");
        }
    }
    
    /// <summary>
    /// Grouplets are looked up in the brush group's children map; a missing id throws from the
    /// indexer.
    /// </summary>
    public BrushHairGrouplet GetBrushHairGrouplet(BrushHairGroupletPath hairGroupletPath) {
        return GetBrushHairGroup(hairGroupletPath.HairGroupPath).ChildrenMap[hairGroupletPath.HairGroupletId];
    }

    /// <summary>
    /// Both unpaired and paired grouplets are matched on strand id; paired grouplets check Hair0
    /// before Hair1.
    /// </summary>
    public BrushHair GetBrushHairStrand(BrushHairStrandPath hairStrandPath) {
        var grouplet = GetBrushHairGrouplet(hairStrandPath.HairGroupletPath);
        switch (grouplet.GroupletType) {
            case BrushHairGroupletType.UnpairedGrouplet: {
                var unpairedGrouplet = grouplet.UnpairedGrouplet;
                // Throws when the strand id does not match the unpaired hair.
                if (unpairedGrouplet.Hair.Id == hairStrandPath.HairStrandId) {
                    return unpairedGrouplet.Hair;
                }
                else {
                    throw new KeyNotFoundException();
                }
            }

            case BrushHairGroupletType.PairedGrouplet: {
                var pairedGrouplet = grouplet.PairedGrouplet;
                if (pairedGrouplet.Hair0.Id == hairStrandPath.HairStrandId) {
                    return pairedGrouplet.Hair0;
                }
                else if (pairedGrouplet.Hair1.Id == hairStrandPath.HairStrandId) {
                    return pairedGrouplet.Hair1;
                }
                else {
                    throw new KeyNotFoundException();
                }
            }

            default:
                throw new InvalidOperationException();
        }
    }

    /// <summary>
    /// Procedural strands are read directly from the group's children map; a missing id throws.
    /// </summary>
    public ProceduralHair GetProceduralHairStrand(ProceduralHairStrandPath hairStrandPath) {
        return GetProceduralHairGroup(hairStrandPath.HairGroupPath).ChildrenMap[hairStrandPath.HairStrandId];
    }

    /// <summary>
    /// Same dispatch as GetHairGroup, for strand paths.
    /// </summary>
    public IHair GetHairStrand(IHairStrandPath hairStrandPath) {
        switch (hairStrandPath) {
            case null:
                throw new ArgumentNullException(nameof(hairStrandPath));

            case BrushHairStrandPath brushHairStrandPath:
                return GetBrushHairStrand(brushHairStrandPath);
            case ProceduralHairStrandPath proceduralHairStrandPath:
                return GetProceduralHairStrand(proceduralHairStrandPath);

            default:
                throw new Exception($"Unknown {nameof(IHairGroupPath)}: {hairStrandPath}");
        }
    }

    /// <summary>
    /// Throws when the part or the bone group is missing.
    /// </summary>
    public HairBoneGroup GetHairBoneGroup(HairBoneGroupPath boneGroupPath) {
        return GetCollection(boneGroupPath.TransferableId).Addition.Hair.HairBoneGroups[boneGroupPath.BoneGroupId];
    }

    /// <summary>
    /// Writes the bone group under the path's id with a plain indexer write. No id check runs,
    /// unlike the hair group setters.
    /// </summary>
    public void SetHairBoneGroup(HairBoneGroupPath boneGroupPath, HairBoneGroup hairBoneGroup) {
        GetCollection(boneGroupPath.TransferableId).Addition.Hair.HairBoneGroups[boneGroupPath.BoneGroupId] = hairBoneGroup;
    }

    public Guide.CylinderPointSet GetHairGuideCylinderPoint(IHairGroupPath hairGroupPath, int index) {
        var guide = GetHairGroup(hairGroupPath).Guide;
        // The raw list must contain the index or the read throws. The offset list may be shorter
        // than the raw list; a missing offset becomes a default CylinderPoint.
        return new Guide.CylinderPointSet {
                raw = guide.RawCylinderPoints[index],
                offset = index < guide.OffsetCylinderPoints.Count ? guide.OffsetCylinderPoints[index] : new CylinderPoint()
        };
    }

    /// <summary>
    /// Returns the group's guide-to-part-origin matrix as stored.
    /// </summary>
    public Matrix4x4 GetHairGuideOrigin(IHairGroupPath hairGroupPath) {
        return GetHairGroup(hairGroupPath).GuideLocalToPartOrigin;
    }

    /// <summary>
    /// Reads EditableImage without checking the image type; GetIsPathValid(EditableImagePath)
    /// performs that check.
    /// </summary>
    public EditableImage GetEditableImage(EditableImagePath path) {
        return GetCollection(path.TransferableId).Common.Images[path.ImageId].EditableImage;
    }

    /// <summary>
    /// The layer lookups return null for a node that is not found, and that null is turned into an
    /// ArgumentException naming the node and the image path.
    /// </summary>
    public InactiveLayerTree GetEditableImageLayerTree(EditableImageLayerTreePath path) {
        var result = GetCollection(path.EditableImagePath.TransferableId)
                     .Common.Images[path.EditableImagePath.ImageId]
                     .EditableImage.RootLayerGroup.GetLayerTree(path.NodeId);

        if (result == null) {
            throw new ArgumentException(string.Format("LayerTree {0} is not found in {1}",
                                                      path.NodeId,
                                                      path.EditableImagePath));
        }

        return result;
    }

    public InactiveLayerGroup GetEditableImageLayerGroup(EditableImageLayerGroupPath path) {
        var result = GetCollection(path.EditableImagePath.TransferableId)
                     .Common.Images[path.EditableImagePath.ImageId]
                     .EditableImage.RootLayerGroup.GetLayerGroup(path.NodeId);

        if (result == null) {
            throw new ArgumentException(string.Format("LayerGroup {0} is not found in {1}",
                                                      path.NodeId,
                                                      path.EditableImagePath));
        }

        return result;
    }

    public InactiveRasterLayer GetEditableImageRasterLayer(EditableImageRasterLayerPath path) {
        var result = GetCollection(path.EditableImagePath.TransferableId)
                     .Common.Images[path.EditableImagePath.ImageId]
                     .EditableImage.RootLayerGroup.GetRasterLayer(path.NodeId);

        if (result == null) {
            throw new ArgumentException(string.Format("RasterLayer {0} is not found in {1}",
                                                      path.NodeId,
                                                      path.EditableImagePath));
        }

        return result;
    }

    public PartGroup GetPartGroup(PartGroupPath path) {
        return GetCollection(path.TransferableId).Base.PartGroups[path.PartGroupId];
    }

    /// <summary>
    /// Reads the override part whatever its status; GetIsPathValid(PartPath) additionally requires
    /// Override.
    /// </summary>
    public Part GetPart(PartPath path) {
        return GetCollection(path.PartGroupPath.TransferableId).Base.PartGroups[path.PartGroupPath.PartGroupId].PartOverrides[path.PartId].OverridePart;
    }

    /// <summary>
    /// Wraps an angle in degrees into the range 0 to 360 by whole turns and reports the correction
    /// in offset. For example, -30 becomes 330 with offset 360, and 725 becomes 5 with offset -720.
    /// Exactly 0 and exactly 360 are returned unchanged, so both ends of the range can come out. A
    /// very large value takes one loop step per turn.
    /// </summary>
    private static float NormalizeAngle(float t,
                                        out float offset) {
        // result accumulates the correction applied: plus 360 for each turn raised, minus 360 for
        // each turn lowered.
        var result = 0.0f;
        // The first loop raises a negative value until it is at least 0, and the second lowers a
        // value above 360. At most one of them does any work for a given input.
        for (; t < 0.0f; t += 360.0f) {
            result += 360.0f;
        }

        for (; t > 360.0f; t -= 360.0f) {
            result -= 360.0f;
        }

        offset = result;
        return t;
    }

    /// <summary>
    /// Reprojects every brush strand's control points onto the surface built from the group's
    /// guide, then returns that surface's mesh.
    /// </summary>
    internal void SetBrushHairGuideCylinderPoint(BrushHairGroupPath hairGroupPath,
                                                 out UnresolvedMesh generatedMesh) {
        var hairGroup = GetBrushHairGroup(hairGroupPath);
        var guide = hairGroup.Guide;
        var generalizedCylinder = guide.GenerateGeneralizedCylinder();

        // Grouplets are processed in parallel. Each worker writes only the control points of its
        // own strands, and every worker reads the shared cylinder without changing it, so no two
        // workers write the same data.
        Parallel.ForEach(hairGroup.Children, (grouplet, _state) => {
            // Each strand's ControlPoints list is rewritten in place and then assigned back as a
            // new list.
            foreach (var hair in grouplet.Strands) {
                var controlPoints = hair.ControlPoints;

                // An index is used because each point is replaced by position in the same list.
                for (var i = 0; i < controlPoints.Count; ++i) {
                    var controlPoint = controlPoints[i];
                    // The cylinder is sampled at (height, angle). Height is the strand Y offset
                    // plus the group Y offset plus the point's uv.y. Angle is the X offsets plus
                    // uv.x, taken in turns and scaled by 360. For example, a sum of 0.25 gives 90
                    // degrees. A strand offset of null counts as 0, which means the strand follows
                    // the group value.
                    var point = generalizedCylinder.Interpolate(
                            (hair.ParameterSet.HairParameterSet.PositionOffsetY ?? 0.0f) +
                            hairGroup.ParameterSet.HairParameterSet.PositionOffsetY +
                            controlPoint.Uv.y,
                            NormalizeAngle(
                                    ((hair.ParameterSet.HairParameterSet.PositionOffsetX ?? 0.0f) +
                                     hairGroup.ParameterSet.HairParameterSet.PositionOffsetX +
                                     controlPoint.Uv.x) * 360.0f,
                                    out var _),
                            out var _);
                    // The whole point is rebuilt with the new position and the surface normal at
                    // that position. The original uv is kept, so running this again reprojects
                    // from the same parameters instead of drifting.
                    controlPoints[i] = new ControlPoint {
                            Point = point,
                            Normal = generalizedCylinder.CalculateNormalAt(point),
                            Uv = controlPoints[i].Uv
                    };

                }

                // The rebuilt points are stored as a fresh list and assigned back to the strand.
                hair.ControlPoints = controlPoints.ToList();
            }
        });
        // Read after Parallel.ForEach returns, which happens only once every grouplet has been
        // processed, so the mesh pairs with fully updated strands.
        generatedMesh = generalizedCylinder.Mesh;
    }

    internal void SetProceduralHairGuideCylinderPoint(ProceduralHairGroupPath hairGroupPath,
                                                      int index,
                                                      Guide.CylinderPointSet value,
                                                      out UnresolvedMesh generatedMesh) {
        // The group is resolved through the public getter, so a missing part or group throws
        // before any guide point is written.
        var hairGroup = GetProceduralHairGroup(hairGroupPath);
        var guide = hairGroup.Guide;
        // Both lists are written at the same index, so each must already hold that index. The
        // procedural ring is then regenerated from the updated guide.
        guide.RawCylinderPoints[index] = value.raw;
        guide.OffsetCylinderPoints[index] = value.offset;
        var generalizedCylinder = hairGroup.Guide.GenerateGeneralizedCylinder();
        ProceduralHairUtil.GenerateHairRing(hairGroup, generalizedCylinder, true, null);
        generatedMesh = generalizedCylinder.Mesh;
    }

    /// <returns>Whether the parameter of the specified <c>sharedHairMaterial</c> is referred by hairs in any of the specified <c>transferableIds</c></returns>
    internal bool HairMaterialReferredByTransferables(string sharedHairMaterialId, IEnumerable<string> transferableIds) {
        // Returns at the first reference to the material, checking each group's own reference
        // before its strands'. Each listed part id must be stored.
        foreach (var transferableId in transferableIds) {
            foreach (var hairGroup in Transferables[transferableId].Collection.Addition.Hair.HairGroups.Values) {
                switch (hairGroup.GroupType) {
                    case HairGroupType.BrushHairGroup: {
                        if (HairMaterialReference.RefersSharedHairMaterial(hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference, sharedHairMaterialId)) {
                            return true;
                        }

                        foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                            if (HairMaterialReference.RefersSharedHairMaterial(hair.ParameterSet.HairMaterialReference, sharedHairMaterialId)) {
                                return true;
                            }
                        }

                        break;
                    }

                    case HairGroupType.ProceduralHairGroup: {
                        if (HairMaterialReference.RefersSharedHairMaterial(hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference, sharedHairMaterialId)) {
                            return true;
                        }

                        foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                            if (HairMaterialReference.RefersSharedHairMaterial(proceduralHair.ParameterSet.HairMaterialReference, sharedHairMaterialId)) {
                                return true;
                            }
                        }

                        break;
                    }
                }
            }
        }

        return false;
    }

    internal List<string> GetSharedHairMaterialIdsReferredByTransferables(IEnumerable<string> transferableIds) {
        var hairMaterialIds = new List<string>();
        foreach (var transferableId in transferableIds) {
            foreach (var hairGroup in Transferables[transferableId].Collection.Addition.Hair.HairGroups.Values) {
                switch (hairGroup.GroupType) {
                    case HairGroupType.BrushHairGroup: {
                        // Only shared-material references are collected; transferable-material
                        // references are skipped.
                        if (hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                            hairMaterialIds.Add(hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference.SharedHairMaterialId);
                        }

                        foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                            // Strand references may be null, meaning the strand inherits the group
                            // value, so they are skipped. Group references are read without a null
                            // check.
                            if (hair.ParameterSet.HairMaterialReference != null && hair.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                                hairMaterialIds.Add(hair.ParameterSet.HairMaterialReference.SharedHairMaterialId);
                            }
                        }

                        break;
                    }

                    case HairGroupType.ProceduralHairGroup: {
                        if (hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                            hairMaterialIds.Add(hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference.SharedHairMaterialId);
                        }

                        foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                            if (proceduralHair.ParameterSet.HairMaterialReference != null && proceduralHair.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                                hairMaterialIds.Add(proceduralHair.ParameterSet.HairMaterialReference.SharedHairMaterialId);
                            }
                        }

                        break;
                    }
                }
            }
        }

        // Ids that no longer exist in the base collection are dropped, and duplicates are removed.
        return hairMaterialIds.Where(sharedHairMaterialId => BaseCollection.Global.HairMaterials.ContainsKey(sharedHairMaterialId)).Distinct().ToList();
    }

    /// <summary>
    /// The fallback is the base collection's default hair material id at the time of the call.
    /// </summary>
    internal void ReplaceSharedHairMaterialIdsInTransferable(string transferableId, Dictionary<string, string> sharedHairMaterialIdReplacementMap) {
        ReplaceSharedHairMaterialIdsInTransferable(Transferables[transferableId], sharedHairMaterialIdReplacementMap, BaseCollection.Global.GetDefaultHairMaterialId());
    }

    internal static void ReplaceSharedHairMaterialIdsInTransferable(
            Transferable transferable,
            Dictionary<string, string> sharedHairMaterialIdReplacementMap,
            string fallbackHairMaterialId) {
        // Ids that are not in the replacement map are mapped to the fallback id; they are not kept
        // as they were.
        string Func(string originalHairMaterialId) {
            if (sharedHairMaterialIdReplacementMap.TryGetValue(originalHairMaterialId,
                                                               out var replacedHairMaterialId)) {
                return replacedHairMaterialId;
            } else {
                return fallbackHairMaterialId;
            }
        }
        
        // For example, with map {a: b} and fallback d, a group on a becomes b and a strand on c
        // becomes d. A null strand reference stays null, and a transferable-material reference is
        // left alone.
        foreach (var hairGroup in transferable.Collection.Addition.Hair.HairGroups.Values) {
            switch (hairGroup.GroupType) {
                case HairGroupType.BrushHairGroup: {
                    if (hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                        // A new reference object is created and assigned instead of editing the
                        // old one in place.
                        hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference =
                                HairMaterialReference.CreateSharedHairMaterial(Func(hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference.SharedHairMaterialId));
                    }

                    foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                        if (hair.ParameterSet.HairMaterialReference != null && hair.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                            hair.ParameterSet.HairMaterialReference
                                    = HairMaterialReference.CreateSharedHairMaterial(Func(hair.ParameterSet.HairMaterialReference.SharedHairMaterialId));
                        }
                    }

                    break;
                }

                case HairGroupType.ProceduralHairGroup: {
                    if (hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                        hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference =
                                HairMaterialReference.CreateSharedHairMaterial(Func(hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference.SharedHairMaterialId));
                    }

                    foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                        if (proceduralHair.ParameterSet.HairMaterialReference != null && proceduralHair.ParameterSet.HairMaterialReference.Type == HairMaterialReferenceType.SharedHairMaterial) {
                            proceduralHair.ParameterSet.HairMaterialReference =
                                    HairMaterialReference.CreateSharedHairMaterial(Func(proceduralHair.ParameterSet.HairMaterialReference.SharedHairMaterialId));
                        }
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counts the template id of each strand's effective shared material over every strand of the
    /// listed parts, and returns the most frequent id.
    /// </summary>
    internal string GetRepresentativeHairMaterialTemplateId(IEnumerable<string> transferableIds) {
        var templateIdToCount = new Dictionary<string, int>();
        foreach (var transferableId in transferableIds) {
            foreach (var hairGroup in Transferables[transferableId].Collection.Addition.Hair.HairGroups.Values) {
                switch (hairGroup.GroupType) {
                    case HairGroupType.BrushHairGroup: {
                        // Default value of hair strand is enforced to be the group value
                        var groupValue = GetHairMaterialTemplateId(this, hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference);

                        // Each strand is counted once, using its own template or, failing that,
                        // the group's. A group with no strands adds nothing to the count.
                        foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                            var value = GetHairMaterialTemplateId(this, hair.ParameterSet.HairMaterialReference)
                                        ?? groupValue;
                            if (value != null) {
                                AddCountToDictionary(templateIdToCount, value);
                            }
                        }
                    }

                        break;

                    case HairGroupType.ProceduralHairGroup: {
                        // Default value of hair strand is enforced to be the group value
                        var groupValue = GetHairMaterialTemplateId(this,
                                                                   hairGroup.ProceduralHairGroup.ParameterSet
                                                                            .HairMaterialReference);
                        foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                            var value = GetHairMaterialTemplateId(this, proceduralHair.ParameterSet.HairMaterialReference)
                                        ?? groupValue;
                            if (value != null) {
                                AddCountToDictionary(templateIdToCount, value);
                            }
                        }
                    }

                        break;
                }
            }
        }

        // The most common template wins. For example, counts {a: 3, b: 1} give a. Null is returned
        // when nothing was counted.
        return GetMaxKeyFromDictionary(templateIdToCount);
    }

    /// <summary>
    /// Counts strands per effective shared hair material id across the listed parts. It returns the
    /// winner's overlay and emission colours from the base collection, or null when nothing was
    /// counted.
    /// </summary>
    internal (UnityEngine.Color, UnityEngine.Color)? GetRepresentativeHairMaterialTemplateColor(IEnumerable<string> transferableIds) {
        var hairMaterialIdToCount = new Dictionary<string, int>();
        foreach (var transferableId in transferableIds) {
            foreach (var hairGroup in Transferables[transferableId].Collection.Addition.Hair.HairGroups.Values) {
                switch (hairGroup.GroupType) {
                    case HairGroupType.BrushHairGroup: {
                        // Default value of hair strand is enforced to be the group value
                        var groupValue = GetHairMaterialId(hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference);

                        foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                            var value = GetHairMaterialId(hair.ParameterSet.HairMaterialReference)
                                        ?? groupValue;
                            if (value != null) {
                                AddCountToDictionary(hairMaterialIdToCount, value);
                            }
                        }
                    }

                        break;

                    case HairGroupType.ProceduralHairGroup: {
                        // Default value of hair strand is enforced to be the group value
                        var groupValue = GetHairMaterialId(hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference);
                        foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                            var value = GetHairMaterialId(proceduralHair.ParameterSet.HairMaterialReference)
                                        ?? groupValue;
                            if (value != null) {
                                AddCountToDictionary(hairMaterialIdToCount, value);
                            }
                        }
                    }

                        break;
                }
            }
        }

        // A winning id that no longer exists is replaced by the default material. The tuple holds
        // the overlay and emission colours of that material.
        var hairMaterialId = GetMaxKeyFromDictionary(hairMaterialIdToCount);
        if (hairMaterialId == null) {
            return null;
        }

        if (!BaseCollection.Global.HairMaterials.ContainsKey(hairMaterialId)) {
            hairMaterialId = BaseCollection.Global.GetDefaultHairMaterialId();
        }
        
        return (BaseCollection.Common.Colors[BaseCollection.Global.HairMaterials[hairMaterialId].OverlayColorId].Value,
                BaseCollection.Common.Colors[BaseCollection.Global.HairMaterials[hairMaterialId].EmissionColorId].Value);
    }

    /// <summary>
    /// Starts an unseen id at 0 and then increments it, so the first sighting records 1.
    /// </summary>
    private static void AddCountToDictionary(Dictionary<string, int> counts, string id) {
        if (!counts.ContainsKey(id)) {
            counts[id] = 0;
        }

        counts[id] += 1;
    }

    /// <summary>
    /// Returns null for an empty map, which callers pass on as having no representative value.
    /// </summary>
    private static string GetMaxKeyFromDictionary(Dictionary<string, int> counts) {
        if (counts.Count == 0) {
            return null;
        }

        // On a tie, the key that comes first in the dictionary's enumeration order wins.
        var maxValue = counts.Max(pair => pair.Value);
        return counts.First(pair => pair.Value == maxValue).Key;
    }

    /// <summary>
    /// Only shared references yield a template id. A shared id that is no longer stored resolves
    /// through the default hair material, the same fallback the colour code uses.
    /// </summary>
    private static string GetHairMaterialTemplateId(Model model,
                                                    HairMaterialReference hairMaterialReference) {
        if (hairMaterialReference == null) {
            return null;
        }

        if (hairMaterialReference.Type != HairMaterialReferenceType.SharedHairMaterial) {
            return null;
        }

        var hairMaterialId = hairMaterialReference.SharedHairMaterialId;
        if (!model.BaseCollection.Global.HairMaterials.ContainsKey(hairMaterialId)) {
            hairMaterialId = model.BaseCollection.Global.GetDefaultHairMaterialId();
        }

        var sharedHairMaterial = model.BaseCollection.Global.HairMaterials[hairMaterialId];
        // A material without a template yields null, so the strand falls back to its group's
        // value.
        if (sharedHairMaterial.Template == null) {
            // Returns null and the caller uses fallbackValue
            return null;
        }

        return sharedHairMaterial.Template.TemplateId;
    }
    
    /// <summary>
    /// Returns the shared id as stored, without checking that it exists; the caller handles missing
    /// ids after counting.
    /// </summary>
    private static string GetHairMaterialId(HairMaterialReference hairMaterialReference) {
        if (hairMaterialReference == null) {
            return null;
        }

        if (hairMaterialReference.Type != HairMaterialReferenceType.SharedHairMaterial) {
            return null;
        }

        return hairMaterialReference.SharedHairMaterialId;
    }

    /// <summary>
    /// Resolves ids lazily during iteration, so an unknown id throws part way through, after
    /// earlier parts have already been changed.
    /// </summary>
    public void SetHairMaterialInTransferables(IEnumerable<string> transferableIds,
                                               string sharedHairMaterialId) {
        SetHairMaterialInTransferables(transferableIds.Select(transferableId => Transferables[transferableId]), sharedHairMaterialId);
    }

    /// <summary>
    /// Sets every hair group of each given part to the one shared material, for brush and
    /// procedural groups alike.
    /// </summary>
    private void SetHairMaterialInTransferables(IEnumerable<Transferable> transferables,
                                                string sharedHairMaterialId) {
        foreach (var transferable in transferables) {
            foreach (var hairGroup in transferable.Collection.Addition.Hair.HairGroups.Values) {
                switch (hairGroup.GroupType) {
                    case HairGroupType.BrushHairGroup: {
                        // Every group is set to the shared material, and every strand reference is
                        // cleared to null so that the strand inherits the group value.
                        hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference = HairMaterialReference.CreateSharedHairMaterial(sharedHairMaterialId);

                        foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                            // Setting the material to null is meaningless
                            // Since it will inherit the group hair parameter again :(
                            // It is better to have 2 steps for "selection" and "setting as the group material"
                            hair.ParameterSet.HairMaterialReference = null;
                        }
                    }

                        break;

                    case HairGroupType.ProceduralHairGroup: {
                        hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference = HairMaterialReference.CreateSharedHairMaterial(sharedHairMaterialId);
                        foreach (var hair in hairGroup.ProceduralHairGroup.Children) {
                            hair.ParameterSet.HairMaterialReference = null;
                        }
                    }

                        break;
                }
            }
        }
    }

    /// <summary>
    /// Removes shared hair materials that the filter accepts and that no hair group or strand in
    /// any stored part refers to, always keeping at least one. Garbage collection runs afterwards.
    /// </summary>
    internal void CleanupUnusedHairMaterials(Func<HairMaterial, bool> cleanupFilter) {
        // ToArray takes a snapshot, because materials are removed from the dictionary while this
        // loop runs. The count check at the top of each pass means the last remaining hair
        // material is never removed.
        foreach (var hairMaterial in BaseCollection.Global.HairMaterials.Values.ToArray()) {
            // Counted before each candidate, so removals made earlier in the loop are included.
            if (BaseCollection.Global.HairMaterials.Values.Count() <= 1) {
                break;
            }

            // A material is removed only when the filter accepts it and no group or strand in any
            // transferable refers to it. Its body material is removed with it.
            if (cleanupFilter(hairMaterial)) {
                // The |= chain keeps scanning after a match; the answer is the same as stopping at
                // the first reference.
                var isInUse = false;
                foreach (var transferable in Transferables.Values) {
                    foreach (var hairGroup in transferable.Collection.Addition.Hair.HairGroups.Values) {
                        switch (hairGroup.GroupType) {
                            case HairGroupType.BrushHairGroup: {
                                isInUse |= HairMaterialReference.RefersSharedHairMaterial(hairGroup.BrushHairGroup.ParameterSet.HairMaterialReference, hairMaterial.SharedHairMaterialId);

                                foreach (var hair in hairGroup.BrushHairGroup.BrushHairStrands) {
                                    isInUse |= HairMaterialReference.RefersSharedHairMaterial(hair.ParameterSet.HairMaterialReference, hairMaterial.SharedHairMaterialId);
                                }

                                break;
                            }

                            case HairGroupType.ProceduralHairGroup: {
                                isInUse |= HairMaterialReference.RefersSharedHairMaterial(hairGroup.ProceduralHairGroup.ParameterSet.HairMaterialReference, hairMaterial.SharedHairMaterialId);
                                foreach (var proceduralHair in hairGroup.ProceduralHairGroup.Children) {
                                    isInUse |= HairMaterialReference.RefersSharedHairMaterial(proceduralHair.ParameterSet.HairMaterialReference, hairMaterial.SharedHairMaterialId);
                                }

                                break;
                            }
                        }
                    }
                }

                // Both the hair material entry and its body material in the common material table
                // are removed.
                if (!isInUse) {
                    BaseCollection.Global.HairMaterials.Remove(hairMaterial.SharedHairMaterialId);
                    BaseCollection.Common.RemoveMaterial(hairMaterial.BodyMaterialId);
                }
            }
        }

        // Garbage collection runs afterwards to drop the data that only the removed materials
        // used.
        CollectGarbage();
    }

    public Model CloneSpecificDeep() {
        var clone = new Model {
                Header = Header.CloneSpecificDeep(),
                Recipe = Recipe.CloneSpecificDeep(),
                BaseCollection = BaseCollection.CloneSpecificDeep()
        };
        // Parts and groups are deep-cloned. The clone's parent table starts empty and must be
        // rebuilt.
        clone._transferables = _transferables.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep());
        clone._transferableGroups = _transferableGroups.ToDictionary(pair => pair.Key, pair => pair.Value.CloneSpecificDeep());
        clone.AppState = this.AppState.CloneSpecificDeep();
        clone.RebuildParentTable();
        return clone;
    }

    /// <summary>
    /// Migrator that never changes storage. With it, every group and part load reads from
    /// restorationInfo.AssetStorage.
    /// </summary>
    public sealed class NullStorageMigrator : IStorageMigrator {
        public void Migrate(IAssetStorage baseAssetStorage,
                            string transferableGroupId,
                            Action<IAssetStorage> onSuccess,
                            Action<Exception> onError) {
            // Passes the given storage through unchanged.
            onSuccess(baseAssetStorage);
        }
    }

    /// <summary>
    /// Replaces every field with deep copies of the memento's fields, then rebuilds the existing
    /// parent table instance from the new groups.
    /// </summary>
    public void RestoreFromAnotherModel(Model mementoModel) {
        Header = mementoModel.Header.CloneSpecificDeep();
        Recipe = mementoModel.Recipe.CloneSpecificDeep();
        BaseCollection = mementoModel.BaseCollection.CloneSpecificDeep();
        // The memento is deep-copied, so later edits to this model do not affect it.
        _transferables = mementoModel.Transferables.ToDictionary(pair => pair.Key,
                                                                 pair => pair.Value
                                                                             .CloneSpecificDeep());
        _transferableGroups = mementoModel.TransferableGroups.ToDictionary(pair => pair.Key,
                                                                           pair => pair.Value
                                                                                       .CloneSpecificDeep());
        AppState = mementoModel.AppState.CloneSpecificDeep();
        RebuildParentTable();
    }

    /// <summary>
    /// Each part and group is written with its dictionary key passed to ToProtobuf, in the maps'
    /// enumeration order.
    /// </summary>
    public Protobuf.Specifics.Model ToProtobuf() {
        var serialized = new Protobuf.Specifics.Model {
                Header = Header.ToProtobuf(),
                Recipe = Recipe.ToProtobuf(),
                BaseCollection = BaseCollection.ToProtobuf(),
                Transferables = {
                        Transferables
                            .Select(pair => pair.Value
                                                .ToProtobuf(pair.Key))
                },
                TransferableGroups = {
                        TransferableGroups
                            .Select(pair => pair.Value
                                                .ToProtobuf(pair.Key))
                },
                AppState = AppState.ToProtobuf()
        };
        return serialized;
    }

    public void FromProtobuf(Protobuf.Specifics.Model serialized) {
        // Every section is rebuilt into a fresh object rather than merged into the current one.
        Header = new SpecificHeader();
        // All sections are read with the schema version from the header, so the header must be
        // parsed first.
        Header.FromProtobuf(serialized.Header.SchemaVersion, serialized.Header);

        Recipe = new SpecificRecipe();
        Recipe.FromProtobuf(serialized.Header.SchemaVersion, serialized.Recipe);

        // The prefix is chosen from the resource name in the order F00, then M00, then N00. A name
        // containing more than one of these gets the first match, and a null or unmatched name
        // gets an empty prefix.
        var prefix = Header.ResourceName?.Contains("F00") ?? false ? "F00" :
                     Header.ResourceName?.Contains("M00") ?? false ? "M00" :
                     Header.ResourceName?.Contains("N00") ?? false ? "N00" : "";
        
        BaseCollection = new SpecificCollection();
        // The prefix is passed only to the base collection; parts and groups are read without it.
        BaseCollection.FromProtobuf(serialized.Header.SchemaVersion, serialized.BaseCollection, prefix);

        _transferables = new Dictionary<string, Transferable>();
        foreach (var serializedTransferable in serialized.Transferables) {
            var transferable = new Transferable();
            // Parts, and groups below, are read without the header's schema version, unlike the
            // header, recipe, base collection and app state.
            transferable.FromProtobuf(serializedTransferable);
            var id = transferable.Header.Id;

            // Add throws on duplicate ids in the serialized data.
            _transferables.Add(id, transferable);
        }

        _transferableGroups = new Dictionary<string, TransferableGroup>();
        foreach (var serializedTransferableGroup in serialized.TransferableGroups) {
            var transferableGroup = new TransferableGroup();
            transferableGroup.FromProtobuf(serializedTransferableGroup);
            var id = transferableGroup.Header.Id;

            // Groups are keyed by their own header id; a duplicate id throws, as it does for
            // parts.
            _transferableGroups.Add(id, transferableGroup);
        }

        AppState = new AppState();
        AppState.FromProtobuf(serialized.Header.SchemaVersion, serialized.AppState);
        // The parent table is not serialized; it is derived from the groups after loading.
        RebuildParentTable();
    }

    /// <summary>
    /// Runs the collector on the base collection first, then asks each stored part to collect its
    /// own data.
    /// </summary>
    public void CollectGarbage() {
        new GarbageCollector(BaseCollection).Run();

        foreach (var transferable in Transferables.Values) {
            transferable.CollectGarbage();
        }
    }

    private void RebuildParentTable() {
        // Only Transferable and TransferableGroup entries create parent links. Clear and
        // recommended entries do not.
        _parentTable.Clear();

        // Each entry records the listing group as its target's parent; the table's own methods
        // decide what happens when a target is listed by several groups.
        foreach (var transferableGroup in _transferableGroups.Values) {
            foreach (var entry in transferableGroup.Entries) {
                switch (entry.Type) {
                    case TransferableGroupEntryType.TransferableGroup:
                        _parentTable.SetParentForTransferableGroup(entry.TransferableGroupId, transferableGroup.Header.Id);
                        break;
                    case TransferableGroupEntryType.Transferable:
                        _parentTable.SetParentForTransferable(entry.TransferableId, transferableGroup.Header.Id);
                        break;
                    case TransferableGroupEntryType.Clear:
                        break;
                    case TransferableGroupEntryType.ClearByResourceName:
                        break;
                    case TransferableGroupEntryType.RecommendedTransferableGroup:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException($"Unknown entry type: {entry.Type}");
                }
            }
        }
    }

    /// <summary>
    /// Set "LastUpdated" and "CommitTime" to all direct and indirect parents of the Transferable.
    /// </summary>
    public void MarkTransferableUpdatedSinceLastRevision(string transferableId) {
        // The part's own mark is set before its ancestors are walked.
        if (Transferables.TryGetValue(transferableId, out var transferable)) {
            transferable.MarkUpdatedSinceLastRevision();
        }
        else {
            Debug.LogWarning($"TransferableId: {transferableId} not found in Model");
        }

        // Parents are still walked when the id is missing from the model, so stale links in the
        // parent table are still followed.
        foreach (var parentTransferableGroupId in _parentTable.GetParentsForTransferable(transferableId)) {
            MarkTransferableGroupUpdatedSinceLastRevision(parentTransferableGroupId);
        }
    }

    /// <summary>
    /// Set "LastUpdated" and "CommitTime" to all direct and indirect parents of the TransferableGroup.
    /// </summary>
    public void MarkTransferableGroupUpdatedSinceLastRevision(string transferableGroupId) {
        // A missing group only logs a warning; the walk still continues from the parent table.
        if (TransferableGroups.TryGetValue(transferableGroupId, out var transferableGroup)) {
            transferableGroup.MarkUpdatedSinceLastRevision();
        }
        else {
            Debug.LogWarning($"TransferableGroupId: {transferableGroupId} not found in Model");
        }

        // Marks propagate up to every ancestor recursively.
        foreach (var parentTransferableGroupId in _parentTable.GetParentsForTransferableGroup(transferableGroupId)) {
            MarkTransferableGroupUpdatedSinceLastRevision(parentTransferableGroupId);
        }
    }

    /// <summary>
    /// Clears only this part; unlike the mark methods, no parent group is touched.
    /// </summary>
    public void ClearTransferableUpdatedSinceLastRevision(string transferableId) {
        if (Transferables.TryGetValue(transferableId, out var transferable)) {
            transferable.ClearUpdatedSinceLastRevision();
        }
        else {
            Debug.LogWarning($"TransferableId: {transferableId} not found in Model");
        }
    }

    /// <summary>
    /// Clears only this group; its parents are left as they are.
    /// </summary>
    public void ClearTransferableGroupUpdatedSinceLastRevision(string transferableGroupId) {
        if (TransferableGroups.TryGetValue(transferableGroupId, out var transferableGroup)) {
            transferableGroup.ClearUpdatedSinceLastRevision();
        }
        else {
            Debug.LogWarning($"TransferableGroupId: {transferableGroupId} not found in Model");
        }
    }

    /// <summary>
    /// Chooses the storage a group load reads from. Given the base storage and a group id, it calls
    /// onSuccess with the storage to use, or onError with the failure.
    /// </summary>
    public interface IStorageMigrator {

        void Migrate(
                IAssetStorage baseAssetStorage,
                string transferableGroupId,
                Action<IAssetStorage> onSuccess,
                Action<Exception> onError);

    }

    /// <summary>
    /// Accumulator shared by all steps of LoadAndReplaceTransferableGroupAsync and handed to its
    /// onSuccess.
    /// </summary>
    public class LoadAndReplaceTransferableGroupResult {
        /// <summary>
        /// Set true by any load, clear or removal step that reports it, and never reset to false.
        /// </summary>
        public bool needsUpdateAvatar;
        /// <summary>
        /// Holds parts in the order they were removed: preliminary type removals, then evictions
        /// and clears during loading, then the normalisation passes.
        /// </summary>
        public List<Transferable> removedTransferables;
        /// <summary>
        /// Assigned at commit to the groups removed by both normalisation passes.
        /// </summary>
        public List<TransferableGroup> removedTransferableGroups;
        /// <summary>
        /// Ids in load order. An id can repeat when a part is loaded twice, and can name a part
        /// removed later in the same operation.
        /// </summary>
        public List<string> addedTransferableIds;
    }
}
}
