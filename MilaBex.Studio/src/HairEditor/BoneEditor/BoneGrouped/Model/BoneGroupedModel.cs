/*
 * Keeps a cached list of bone groups, with their hair groups and strand paths, for the hair
 * transferable selected in the hair editor. The list is rebuilt from an engine query when the
 * selected id changes or when the engine reports a relevant content change for that id. Registered
 * listeners are told after each rebuild. The lookup helpers read only this cache, while the
 * visibility getters and setters query or command the engine for each strand. "Editable" and
 * "visible" both read and write strand visibility.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model
{
	/// <summary>
	/// ボーングループのModel。
	/// </summary>
	public sealed class BoneGroupedModel : ITransferableContentUpdatedEventListener, HairEditor.Model.IHairTransferableIdUpdatedEventListener
	{
		private readonly Engine.Model _engine;
		private readonly HairEditor.Model _hairEditor;

		private readonly List<BoneGroupModel> _boneGroups = new List<BoneGroupModel>();

		private readonly EventListenerCollection<IBoneGroupedListUpdatedListener> _listUpdatedListeners =
			new EventListenerCollection<IBoneGroupedListUpdatedListener>();

		public IEnumerable<BoneGroupModel> BoneGroups => _boneGroups;

		public BoneGroupedModel(
			Engine.Model engine,
			HairEditor.Model hairEditor)
		{
			_engine = engine;
			_hairEditor = hairEditor;

			// Registers for engine content changes and selection changes, then builds the list
			// once so it is filled before any event arrives.
			_engine.AddTransferableContentUpdatedEventListener(this);
			_hairEditor.AddHairTransferableIdUpdatedEventListener(this);

			UpdateList();
		}

		public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
		{
			// Changes to other transferables are ignored. Only the five content types listed below
			// trigger a rebuild; any other type leaves the cache as it is.
			if (_hairEditor.TransferableId != transferableId)
			{
				return;
			}
			switch (type)
			{
				case TransferableContentType.HairStrand:
				case TransferableContentType.BoneGroupAttributes:
				case TransferableContentType.HairGroupChildren:
				case TransferableContentType.Anything:
				case TransferableContentType.HairGroupAttributes:
					UpdateList();
					break;
			}
		}

		public void OnHairTransferableIdUpdated()
		{
			UpdateList();
		}

		// Update the list.
		private void UpdateList()
		{
			// Because the list is cleared first, a null selection leaves it empty. Listeners are
			// still notified in that case, so views can empty too.
			_boneGroups.Clear();

			if (_hairEditor.TransferableId == null)
			{
				Debug.LogWarning("Selected TransferableId is null");
				_listUpdatedListeners.ForEachSafe(listener => listener.OnListUpdated());
				return;
			}

			var query = new GetHairBoneGroupMemberListQuery(_hairEditor.TransferableId);
			var result = _engine.Context.ExecuteSyncQuery(query);

			foreach (var boneGroup in result.hairBoneGroups)
			{
				// This Select is lazy, but BoneGroupModel copies it into an array and each
				// HairGroupModel copies its strands. As a result, the cache does not hold on to
				// the query result afterwards.
				var hairGroups = boneGroup.hairGroups.Select(g => new HairGroupModel(g.hairGroupPath, g.hairStrands));
				_boneGroups.Add(new BoneGroupModel(boneGroup.boneGroupPath, hairGroups));
			}

			_listUpdatedListeners.ForEachSafe(listener => listener.OnListUpdated());
		}

		public void AddListUpdatedListener(IBoneGroupedListUpdatedListener listener)
		{
			_listUpdatedListeners.Add(listener);
		}

		public void RemoveListUpdatedListener(IBoneGroupedListUpdatedListener listener)
		{
			_listUpdatedListeners.Remove(listener);
		}

		internal IEnumerable<HairGroupModel> GetHairGroupsInBoneGroup(HairBoneGroupPath boneGroupPath)
		{
			// An unknown path yields an empty array instead of null, so callers can chain further
			// LINQ calls without checks.
			var boneGroup = _boneGroups.FirstOrDefault(g => Equals(g.boneGroupPath, boneGroupPath));
			if (boneGroup == null)
			{
				return new HairGroupModel[0];
			}

			return boneGroup.HairGroups;
		}

		internal IEnumerable<IHairStrandPath> GetHairStrandsInHairGroup(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
		{
			var hairGroup = GetHairGroupsInBoneGroup(boneGroupPath).FirstOrDefault(g => Equals(g.hairGroupPath, hairGroupPath));
			if (hairGroup == null)
			{
				return new IHairStrandPath[0];
			}

			return hairGroup.HairStrands;
		}

		internal IEnumerable<IHairStrandPath> GetHairStrandsInBoneGroup(HairBoneGroupPath boneGroupPath)
		{
			// Flattens the strands of every hair group in the bone group; for example, groups with
			// 2 and 3 strands give 5 paths.
			return GetHairGroupsInBoneGroup(boneGroupPath).SelectMany(g => g.HairStrands);
		}

		internal void SetBoneGroupIsEditable(HairBoneGroupPath boneGroupPath, bool value)
		{
			// 編集可能 = Unityの表示 = 毛束の表示
			var hairStrands = GetHairStrandsInBoneGroup(boneGroupPath);
			// One command covers every strand of the bone group. An unknown path gives an empty
			// strand sequence.
			var command = new SetHairStrandIsVisibleCommand(hairStrands, value);
			_engine.Context.ExecuteSyncCommand(command);
		}

		internal bool GetBoneGroupIsEditable(HairBoneGroupPath boneGroupPath)
		{
			// 編集可能 = UnityのEnable = 毛束の表示
			var hairStrands = GetHairStrandsInBoneGroup(boneGroupPath);

			// Returns true if at least one strand is visible. It runs one query per strand,
			// stopping at the first visible one; an empty or unknown group gives false.
			return hairStrands.Any(s => _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(s)));
		}

		internal bool GetBoneGroupIsVisible(HairBoneGroupPath boneGroupPath)
		{
			// 表示 = Unityのgizmos = 毛束の表示
			var hairStrands = GetHairStrandsInBoneGroup(boneGroupPath);

			// Uses the same rule as the editable getter: both report whether any strand in the
			// bone group is visible.
			return hairStrands.Any(s => _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(s)));
		}

		internal void SetBoneGroupIsVisible(HairBoneGroupPath boneGroupPath, bool value)
		{
			var hairStrands = GetHairStrandsInBoneGroup(boneGroupPath);
			var command = new SetHairStrandIsVisibleCommand(hairStrands, value);
			_engine.Context.ExecuteSyncCommand(command);
		}

		internal bool GetHairGroupIsEditable(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
		{
			var hairStrands = GetHairStrandsInHairGroup(boneGroupPath, hairGroupPath);
			// 編集可能 = UnityのEnable = 毛束の表示
			return hairStrands.Any(s => _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(s)));
		}

		internal void SetHairGroupIsEditable(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath, bool value)
		{
			var hairStrands = GetHairStrandsInHairGroup(boneGroupPath, hairGroupPath);
			// 編集可能 = UnityのEnable = 毛束の表示
			var command = new SetHairStrandIsVisibleCommand(hairStrands, value);
			_engine.Context.ExecuteSyncCommand(command);
		}

		internal bool GetHairGroupIsVisible(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
		{
			var hairStrands = GetHairStrandsInHairGroup(boneGroupPath, hairGroupPath);

			// Returns true when any strand of the hair group is visible. A hair group not found
			// under the bone group gives false.
			return hairStrands.Any(s => _engine.Context.ExecuteSyncQuery(new GetHairStrandIsVisibleQuery(s)));
		}

		internal void SetHairGroupIsVisible(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath, bool value)
		{
			var hairStrands = GetHairStrandsInHairGroup(boneGroupPath, hairGroupPath);
			var command = new SetHairStrandIsVisibleCommand(hairStrands, value);
			_engine.Context.ExecuteSyncCommand(command);
		}

		/// <summary>
		/// Only empties the cache and does not notify listeners. The Has methods return false until
		/// the next rebuild fills the list again.
		/// </summary>
		public void ClearSelection()
		{
			_boneGroups.Clear();
		}

		public bool HasBoneGroup(HairBoneGroupPath boneGroupPath)
		{
			return _boneGroups.Any(boneGroup => boneGroup.boneGroupPath == boneGroupPath);
		}

		public bool HasHairGroup(HairBoneGroupPath boneGroupPath, IHairGroupPath hairGroupPath)
		{
			var targetBoneGroup = _boneGroups.FirstOrDefault(boneGroup => boneGroup.boneGroupPath == boneGroupPath);
			if (targetBoneGroup == null)
			{
				return false;
			}

			return targetBoneGroup.HairGroups.Any(hairGroup => Equals(hairGroup.hairGroupPath, hairGroupPath));
		}

		public bool HasHairStrand(HairBoneGroupPath boneGroupPath, IHairStrandPath hairStrandPath)
		{
			var targetBoneGroup = _boneGroups.FirstOrDefault(boneGroup => boneGroup.boneGroupPath == boneGroupPath);
			if (targetBoneGroup == null)
			{
				return false;
			}

			// The hair group is found through the strand path's own HairGroupPath, and the strand
			// is then matched by its HairStrandId within that group.
			var targetHairGroup = targetBoneGroup.HairGroups.FirstOrDefault(hairGroup => Equals(hairGroup.hairGroupPath, hairStrandPath.HairGroupPath));
			if (targetHairGroup == null)
			{
				return false;
			}

			return targetHairGroup.HairStrands.Any(hairStrand => Equals(hairStrand.HairStrandId, hairStrandPath.HairStrandId));
		}
	}
}
