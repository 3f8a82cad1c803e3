/*
 * Undo/redo command that asynchronously loads a replacement transferable group into the model and
 * can reverse it, including the model's base collection and its shared hair materials.
 * RollForwardAsync refreshes the assets of the supplied base collection, snapshots the model's
 * current one, and wraps the supplied groups and transferables in an AdhocAssetStorage together
 * with the real storage for the loader. On the first completion it copies each shared hair
 * material from the supplied collection into the model's collection, rewrites the added
 * transferables to the new ids and stores a Memento. A later redo reinstalls the recorded
 * post-copy collection and reapplies the recorded id map. RollBackAsync removes the added
 * transferables, reinserts the displaced ones and restores the old collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.AssetStorage;
using CyveZo.Common.TransferableTypes;

namespace CyveZo.Editing.History.Command {
	public sealed class ReplaceTransferableGroupCommand : LegacyAsyncCommandBase {
		private string _targetTransferableGroupId;
		private List<TransferableGroup> _transferableGroups;
		private List<Transferable> _transferables;
		/// <summary>
		/// Optional: when null, no shared materials are copied, and the memento uses the old
		/// collection as both its before and after snapshot.
		/// </summary>
		private SpecificCollection _baseCollection;
		private List<string> _removingTransferableTypes;
		/// <summary>
		/// Passed unchanged to the loader as its fallback group id pairs.
		/// </summary>
		private List<KeyValuePair<string, string>> _fallbackTransferableGroupIds;
		private bool _preserveBoneTransformParameter;
		private bool _preserveColor;

		private Memento _memento;

		public ReplaceTransferableGroupCommand(
			string targetTransferableGroupId,
			IEnumerable<TransferableGroup> transferableGroups,
			IEnumerable<Transferable> transferables,
			SpecificCollection baseCollection,
			IEnumerable<string> removingTransferableTypes,
			IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
			bool preserveBoneTransformParameter,
			bool preserveColor
		) {
			this._targetTransferableGroupId = targetTransferableGroupId;
			this._transferableGroups = transferableGroups.ToList();
			this._transferables = transferables.ToList();
			this._baseCollection = baseCollection;
			this._removingTransferableTypes = removingTransferableTypes.ToList();
			this._fallbackTransferableGroupIds = fallbackTransferableGroupIds.ToList();
			this._preserveBoneTransformParameter = preserveBoneTransformParameter;
			this._preserveColor = preserveColor;

			this._memento = null;
		}

		#region Override
		protected override void RollBackAsync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action onSuccess,
			Action<Exception> onError
		) {
			try {
				if (_memento == null) {
					throw new InvalidOperationException();
				}

				// Undo runs in this order: remove what the load added, reinsert what it displaced,
				// then restore the groups and normalize them.
				model.UnsafeManuallyRemoveTransferables(_memento.addedTransferableIds);
				model.UnsafeManuallyReplaceTransferables(_memento.removedTransferables);
				model.UnsafeManuallyAddTransferableGroups(_memento.removedTransferableGroups);
				model.UnsafeManuallyNormalizeTransferableGroup();

				// A copy is refreshed and installed, so the stored snapshot is never changed by
				// asset updates and stays usable for further undos.
				var currentBaseCollection = _memento.oldBaseCollection.CloneSpecificDeep();
				currentBaseCollection.UpdateAssets(updateInfo);
				currentBaseCollection.RestoreAssets(restorationInfo);
				model.BaseCollection = currentBaseCollection;

				eventNotifier.NotifyNeedsUpdate(_memento.needsUpdateAvatar, false);
				eventNotifier.NotifyTransferableGroupListUpdated();

				onSuccess();

			} catch (Exception e) {
				onError(e);
			}
		}

		protected override void RollForwardAsync(
			RestorationInfo restorationInfo,
			AssetUpdateInfo updateInfo,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action<bool> onSuccess,
			Action<Exception> onError
		) {
			// baseCollection should be updated here, because model.LoadAndReplaceTransferableGroupAsync()'s preserving member parameters requires baseCollections's path to asset.
			if (_baseCollection != null) {
				// This changes the command's own field, so every redo refreshes the same supplied
				// collection again.
				_baseCollection.UpdateAssets(updateInfo);
				_baseCollection.RestoreAssets(restorationInfo);
			}

			// Taken before loading, so undo returns to the collection as it was before this
			// command ran.
			var oldBaseCollecntion = model.BaseCollection.CloneSpecificDeep();
			// The ad-hoc storage combines the command's own groups and transferables with the real
			// storage and keeps the original request option.
			var adhocRestorationInfo = new RestorationInfo(
				new AdhocAssetStorage(_transferables, _transferableGroups, restorationInfo.AssetStorage),
				restorationInfo.AsyncResourceRequestOption
			);

			model.LoadAndReplaceTransferableGroupAsync(
				adhocRestorationInfo,
				updateInfo,
				_targetTransferableGroupId,
				_removingTransferableTypes,
				_fallbackTransferableGroupIds,
				_preserveBoneTransformParameter,
				_preserveColor,
				sharedHairMaterialPath: null,
				storageMigrator: new Model.NullStorageMigrator(),
				result => {
					// First completion: the memento is built from this run's result.
					if (_memento == null) {
						if (_baseCollection != null) {
							// Duplicate,记录id替换映射
							// Pass1 Duplicate
							var sharedMaterialIdList = _baseCollection.Global.HairMaterials.Keys.ToArray();
							var sharedMaterialIdReplacementMap = new Dictionary<string, string>();
							foreach (var sharedMaterialId in sharedMaterialIdList) {
								var replacementId = SharedMaterialDuplicateUtil.DuplicateSharedHairMaterial(_baseCollection, model.BaseCollection, sharedMaterialId);
								sharedMaterialIdReplacementMap[sharedMaterialId] = replacementId;
							}
							// Pass2 Duplicateしたidに置き換え
							foreach (var transferableId in result.addedTransferableIds) {
								model.ReplaceSharedHairMaterialIdsInTransferable(transferableId, sharedMaterialIdReplacementMap);
							}

							try {
								// newBaseCollection is copied after the material copies are made,
								// so redo can reinstall a collection that already contains them.
								_memento = new Memento(
									needsUpdateAvatar: result.needsUpdateAvatar,
									removedTransferables: result.removedTransferables,
									removedTransferableGroups: result.removedTransferableGroups,
									addedTransferableIds: result.addedTransferableIds,
									oldBaseCollection: oldBaseCollecntion,
									newBaseCollection: model.BaseCollection.CloneSpecificDeep(),
									sharedMaterialIdReplacementMap: sharedMaterialIdReplacementMap
								);
							} catch (Exception e) {
								onError(e);
							}
						}
						else {
							// baseCollectionではcolorを変更できないので、元のものを使ってよい
							var sameIdList = oldBaseCollecntion.Global.HairMaterials.Keys.ToDictionary(k => k, k => k);
							try {
								_memento = new Memento(
									needsUpdateAvatar: result.needsUpdateAvatar,
									removedTransferables: result.removedTransferables,
									removedTransferableGroups: result.removedTransferableGroups,
									addedTransferableIds: result.addedTransferableIds,
									oldBaseCollection: oldBaseCollecntion,
									newBaseCollection: oldBaseCollecntion,
									sharedMaterialIdReplacementMap: sameIdList
								);
							} catch (Exception e) {
								onError(e);
							}
						}
					}
					else {
						// Redo copies, refreshes and installs the recorded post-copy collection,
						// then applies the recorded map to the newly added transferables. Because
						// of this, the materials are not copied a second time.
						var currentBaseCollection = _memento.newBaseCollection.CloneSpecificDeep();
						currentBaseCollection.UpdateAssets(updateInfo);
						currentBaseCollection.RestoreAssets(restorationInfo);
						model.BaseCollection = currentBaseCollection;

						var sharedMaterialIdReplacementMap = _memento.sharedMaterialReplacementMap;
						foreach (var transferableId in result.addedTransferableIds) {
							model.ReplaceSharedHairMaterialIdsInTransferable(transferableId, sharedMaterialIdReplacementMap);
						}
					}

					// The notifications and onSuccess run after both the first and later
					// completions.
					try {
						eventNotifier.NotifyNeedsUpdate(result.needsUpdateAvatar, false);
						eventNotifier.NotifyTransferableGroupListUpdated();

						onSuccess(true);
					} catch (Exception e) {
						onError(e);
					}
				},
				onError,
				true
			);
		}

		protected override bool IsMergableWith(LegacyAsyncCommandBase command) {
			return false;
		}

		protected override void MergeAndRollForwardAsync(
			RestorationInfo restorationInfo,
			LegacyAsyncCommandBase command,
			Model model,
			Context.IEventNotifier eventNotifier,
			Action<bool> onSuccess,
			Action<Exception> onError
		) {
			// This should not be called because IsMergableWith() returns false.
			onError(new InvalidOperationException());
		}

		override public string ToString() {
			// The list fields are interpolated directly, so they print their type names, not their
			// contents.
			return $"{GetType()} (targetTransferableGroupId: {_targetTransferableGroupId}, transferableGroups: {_transferableGroups}, transferables: {_transferables}, removingTransferableTypes: {_removingTransferableTypes}, fallbackTransferableGroupIds: {_fallbackTransferableGroupIds}, preserveBoneTransformParameter: {_preserveBoneTransformParameter}, preserveColor: {_preserveColor})";
		}
		#endregion

		#region Memento

		/// <summary>
		/// Holds everything undo and redo need after the first run, including both base-collection
		/// snapshots and the material id map.
		/// </summary>
		private sealed class Memento {
			public bool needsUpdateAvatar;
			public List<Transferable> removedTransferables;
			public List<TransferableGroup> removedTransferableGroups;
			public List<string> addedTransferableIds;
			public SpecificCollection oldBaseCollection;
			public SpecificCollection newBaseCollection;
			public Dictionary<string, string> sharedMaterialReplacementMap;
			public Memento(
				bool needsUpdateAvatar,
				List<Transferable> removedTransferables,
				List<TransferableGroup> removedTransferableGroups,
				List<string> addedTransferableIds,
				SpecificCollection oldBaseCollection,
				SpecificCollection newBaseCollection,
				Dictionary<string, string> sharedMaterialIdReplacementMap
			) {
				this.needsUpdateAvatar = needsUpdateAvatar;
				this.removedTransferables = removedTransferables;
				this.removedTransferableGroups = removedTransferableGroups;
				this.addedTransferableIds = addedTransferableIds;
				this.oldBaseCollection = oldBaseCollection;
				this.newBaseCollection = newBaseCollection;
				this.sharedMaterialReplacementMap = sharedMaterialIdReplacementMap;
			}
		}
		#endregion
	}
}
