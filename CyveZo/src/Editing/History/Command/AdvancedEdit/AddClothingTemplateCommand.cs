/*
 * Duplicates a template Transferable from a catalog TransferableGroup into a destination
 * TransferableGroup of the model, as an undoable history command that never merges. Roll-forward
 * loads the source group and its Transferable through callback-based asset storage calls, each
 * wrapped in an awaited TaskCompletionSource. It gives the copy a fresh id derived from a Guid,
 * adds it together with a cloned Template editable element and a new entry, then rebuilds the
 * group's editable elements and parent table. The new id is kept in a Memento, and roll-back uses
 * it to strip the entry, the Transferable and its editable elements again. Both directions bump
 * the group revision and send the same notifications.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;
using CyveZo.Common.Format;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
	/// <summary>
	/// プリセットとして使えるテンプレートを複製するコマンド。
	/// 送られるideの制約として、*TransferableGroupのEntryがTransferableと1:1で対応しているとみなしている。
	/// </summary>
	public sealed class AddClothingTemplateCommand : LegacyAsyncCommandBase
	{
		/// <summary>
		/// Group in model.TransferableGroups that receives the copy; it is looked up again on every
		/// roll-forward and roll-back.
		/// </summary>
		private readonly string _destinationTransferableGroupId;
		/// <summary>
		/// Name resolved through the asset catalog to find the template group to copy from.
		/// </summary>
		private readonly string _sourceTransferableGroupResourceName;
		private readonly AsyncResourceRequestOption _asyncResourceRequestOption;
		private readonly string _defaultLayerName;

		/// <summary>
		/// Null until the first roll-forward, then kept, so a redo after undo generates the same
		/// Transferable id, resource name and template key.
		/// </summary>
		private Guid? _guid;
		/// <summary>
		/// Set only at the end of a roll-forward that reached its last step; roll-back throws while
		/// it is still null.
		/// </summary>
		private Memento _memento;

		public AddClothingTemplateCommand(string destinationTransferableGroupId, string sourceTransferableGroupResourceName, AsyncResourceRequestOption asyncResourceRequestOption, string defaultLayerName)
		{
			_destinationTransferableGroupId = destinationTransferableGroupId;
			_sourceTransferableGroupResourceName = sourceTransferableGroupResourceName;
			_asyncResourceRequestOption = asyncResourceRequestOption;
			_defaultLayerName = defaultLayerName;
			_memento = null;
		}

		public override string ToString()
		{
			return $"{GetType()} ({_destinationTransferableGroupId}, {_sourceTransferableGroupResourceName})";
		}

		protected override void RollBackAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError)
		{
			try
			{
				// Without a memento there is no id to remove, for example when roll-back runs
				// before any roll-forward has completed.
				if (_memento == null)
				{
					throw new InvalidOperationException();
				}

				var transferableId = _memento.transferableId;
				var transferableGroup = model.TransferableGroups[_destinationTransferableGroupId];

				//Transferable群から削除する
				foreach (var entry in transferableGroup.Entries.ToArray())
				{
					// Entries is iterated over a ToArray snapshot so that Remove does not disturb
					// the enumeration; every matching Transferable entry is removed, not just the
					// first.
					if (entry.Type == TransferableGroupEntryType.Transferable && entry.TransferableId == transferableId)
					{
						transferableGroup.Entries.Remove(entry);
					}
				}

				//Unityオブジェクトが生成されていた場合(事前にRewriteTransferableしているはず)、Modelから強制的に消す
				model.UnsafeManuallyRemoveTransferables(new[] {transferableId});

				//Elementsから削除する
				var updatedTransferableGroup = model.TransferableGroups[_destinationTransferableGroupId];
				// Again a snapshot, since elements are removed by key inside the loop; this drops
				// the cloned Template element and any other element tied to the same id.
				foreach (var element in updatedTransferableGroup.EditableElements.Values.ToArray())
				{
					if (element.TransferableId != _memento.transferableId)
					{
						continue;
					}

					updatedTransferableGroup.EditableElements.Remove(element.Key);
				}

				//リビジョン加算指示。もし親がいるならそっちにも再帰的に加算指示がいく
				model.MarkTransferableGroupUpdatedSinceLastRevision(updatedTransferableGroup.Header.Id);

				NotifyEvents(eventNotifier);
				onSuccess();
			}
			catch (Exception e)
			{
				onError(e);
			}
		}

		protected override void RollForwardAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
		{
			// The private overload runs to completion or fault first, and its outcome is then
			// reported on the main thread through MainThread.Post.
			RollForwardAsync(restorationInfo, updateInfo, model, eventNotifier).ContinueWith(task => MainThread.Post(() =>
			{
				switch (task.Status)
				{
					case TaskStatus.RanToCompletion:
						onSuccess(true);
						break;
					// task.Exception is the AggregateException that wraps whatever the storage
					// callbacks or model calls threw.
					case TaskStatus.Faulted:
						onError(task.Exception);
						break;
					// Covers any other final status, such as Canceled, which is reported as an
					// error rather than as success.
					default:
						onError(new InvalidOperationException($"Invalid TaskStatus: {task.Status}"));
						break;
				}
			}));
		}

		//memento作成が非同期処理なので判断が未来に遅延されると出来たりできなかったりする。そのため、async voidは使わないようにする。
		//内部的な処理は元の処理の名前空間を汚さないように内部処理に分離する。
		private async Task RollForwardAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			var storage = restorationInfo.AssetStorage;
			var transferableGroup = model.TransferableGroups[_destinationTransferableGroupId];

			//対象とするTransferableGroupの情報を取得
			var sourceTransferableGroupResourceName = storage.AssetCatalog.GetTransferableGroupByName(_sourceTransferableGroupResourceName);
			var sourceTransferableGroupId = sourceTransferableGroupResourceName.id;

			var transferableGroupCompletionSource = new TaskCompletionSource<TransferableGroup>();
			// SetResult and SetException complete the source from the storage callbacks, so the
			// await below either resumes with the group or rethrows the error.
			storage.GetTransferableGroupAsync<TransferableGroup, Protobuf.Transferables.TransferableGroup>(sourceTransferableGroupId, _asyncResourceRequestOption, transferableGroupCompletionSource.SetResult, transferableGroupCompletionSource.SetException);
			var temporaryTransferableGroup = await transferableGroupCompletionSource.Task;

			//Contentが複製可能なTransferableであることを確認する:
			//- 有効(Transferableでありかつnullでない)Entryが1つである
			//- 有効(Transferableでありかつnullでない)のが1つしかない場合でも、他のContentが混在してはならない(そんなTransferableGroupはありえない)
			var transferableEntryCount = temporaryTransferableGroup.Entries.Count(entry => entry.Type == TransferableGroupEntryType.Transferable);
			var otherContentEntryCount = temporaryTransferableGroup.Entries.Count(entry => entry.Type != TransferableGroupEntryType.Clear && entry.Type != TransferableGroupEntryType.ClearByResourceName && entry.Type != TransferableGroupEntryType.Transferable);
			// Accepts at least one Transferable entry and rejects any entry other than Clear,
			// ClearByResourceName or Transferable; for example counts (2, 0) pass and the first
			// entry is used, while (1, 1) throws.
			if (transferableEntryCount < 1 || otherContentEntryCount != 0)
			{
				throw new InvalidOperationException($"TransferableGroup {_sourceTransferableGroupResourceName} ({sourceTransferableGroupId}) is not suitable for AddPartCommand" + $"(transferableEntryCount: {transferableEntryCount}, otherContentEntryCount: {otherContentEntryCount}) != (1, 0)");
			}

			//テンプレートの場合はTransferableGroupの実質IdがTransferableのIdと一致している
			var sourceTransferableTransferableGroupEntry = temporaryTransferableGroup.Entries.First(entry => entry.Type == TransferableGroupEntryType.Transferable);
			var sourceTransferableId = sourceTransferableTransferableGroupEntry.TransferableId;

			//Transferableを取得し、複製指示、複製先に追加指示
			var transferableCompletionSource = new TaskCompletionSource<Transferable>();
			storage.GetTransferableAsync<Transferable, Protobuf.Transferables.Transferable>(sourceTransferableId, _asyncResourceRequestOption, transferableCompletionSource.SetResult, transferableCompletionSource.SetException);
			var sourceTransferable = await transferableCompletionSource.Task;

			// Asset update and restoration run on the fetched instance before it is given a new
			// identity and inserted into the model.
			sourceTransferable.UpdateAssets(updateInfo);
			sourceTransferable.RestoreAssets(restorationInfo);

			// Reused when present, so the ids derived below are the same on every redo.
			_guid = _guid ?? Guid.NewGuid();
			var generatedTransferableResourceName = ResourceNameUtil.GenerateTransferableResourceName("AdditionalClothingTemplate", _guid.Value);
			var generatedTransferableId = ResourceNameUtil.GenerateTransferableId("AdditionalClothingTemplate", _guid.Value);
			// Overwriting Id and ResourceName turns the fetched Transferable into the copy.
			sourceTransferable.Header.Id = generatedTransferableId;
			sourceTransferable.Header.ResourceName = generatedTransferableResourceName;

			//Type
			sourceTransferable.TypeId = "TransferableType.Common.AdditionalClothingTemplate";
			// Takes the first Template element of the source group bound to the source
			// Transferable (First throws if there is none) and works on a deep clone of it.
			var sourceTemplateElement = temporaryTransferableGroup.EditableElements.Values.First(element => element.Type == TransferableGroupEditableElementType.Template && element.TransferableId == sourceTransferableId).CloneSpecificDeep();
			// The key uses the Guid in "N" format (32 hex digits, no hyphens), the same Guid
			// behind the new Transferable id.
			sourceTemplateElement.Key = $"Template_{_guid.Value.ToString("N")}";
			sourceTemplateElement.TransferableId = generatedTransferableId;
			transferableGroup.EditableElements.AddLast(sourceTemplateElement.Key, sourceTemplateElement);

			//Modelへ反映
			model.UnsafeManuallyAddTransferables(new[] {sourceTransferable});

			//新しい項目をTransferableGroupに追加し、EditableElementの再構築を行う
			transferableGroup.Entries.Add(TransferableGroupEntry.CreateTransferable(generatedTransferableId));

			//Contentを作成するEntryが追加されているので、RebuildEditableElementsを実行して作成しなければならない
			BeginClothingAdvancedEditCommand.ProcessTransferableGroup(model, _destinationTransferableGroupId, model.Transferables, _defaultLayerName);

			//Parent: 親TransferableGroupのidとcontentの表現で紐付いているので、親Transferableの更新。Revision加算。親がいるならそっちにも伝播する。
			model.UnsafeManuallyRebuildParentTable();
			// Runs after the new entry and the parent table are in place, so the revision bump
			// covers the finished state.
			model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroup.Header.Id);

			// Stored last, so a failure earlier leaves _memento as it was.
			var memento = new Memento(generatedTransferableId);
			_memento = memento;
			NotifyEvents(eventNotifier);
		}

		private void NotifyEvents(Context.IEventNotifier eventNotifier)
		{
			// Shared by roll-forward and roll-back, so both directions raise the same update and
			// group-list notifications.
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupListUpdated();
		}

		protected override bool IsMergableWith(LegacyAsyncCommandBase command)
		{
			// Each template addition stays its own history step.
			return false;
		}

		protected override void MergeAndRollForwardAsync(RestorationInfo restorationInfo, LegacyAsyncCommandBase command, Model model, Context.IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
		{
			// Paired with IsMergableWith returning false; any call here throws.
			throw new InvalidOperationException();
		}

		private sealed class Memento
		{
			/// <summary>
			/// Id of the generated copy, the only state roll-back needs.
			/// </summary>
			public readonly string transferableId;

			public Memento(string transferableId)
			{
				this.transferableId = transferableId;
			}
		}
	}
}
