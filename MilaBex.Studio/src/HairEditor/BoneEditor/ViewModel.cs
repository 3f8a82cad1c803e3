/*
 * Runs the hair bone editor screen. It keeps two tree lists: strands already assigned to bone
 * groups, and strands not yet assigned. Both lists are filtered to the transferable type the model
 * is aimed at, and user actions become engine commands. A selection change in either list goes
 * through UpdateSelection, which recolors strands in the engine and builds the property panel for
 * the selected bone group. Model and engine notifications rebuild the lists. All listeners and bus
 * handlers are attached in OnEnterFeature and detached in OnLeaveFeature.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Collections;
using MilaBex.Studio.Engine;
using MilaBex.Studio.Util;
using MilaBex.UI;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.Util;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.HairEditor.BoneEditor
{
	/// <summary>
	/// Implements the listener interfaces so the engine, the hair model and both bone sub-models
	/// can report list, selection and transferable-id changes; each callback either rebuilds a
	/// list, repaints the selection, or reselects a category.
	/// </summary>
	public sealed class ViewModel :
		MilaBex.Studio.HairEditor.SubEditor.ViewModel.SubEditorViewModelBase,
		ITransferableGroupListUpdatedEventListener,
		Model.IHairTransferableIdUpdatedEventListener,
		BoneUngrouped.Model.IBoneUngroupedListUpdatedListener,
		BoneUngrouped.Model.IBoneUngroupedSelectionUpdatedListener,
		BoneGrouped.Model.IBoneGroupedListUpdatedListener
	{
		/// <summary>
		/// Shared bone-editor model; its TransferableType and TransferableId decide which groups
		/// and strands are listed and pickable.
		/// </summary>
		private readonly Model _model;
		private readonly MilaBex.Studio.Engine.Model _engine;
		private readonly MilaBex.Studio.Engine.ViewModel _engineViewModel;

		private readonly MilaBex.Studio.HairEditor.ViewModel _hairEditor;
		/// <summary>
		/// Source of bone groups and their strands; the grouped tree list and the group coloring
		/// are both built from it.
		/// </summary>
		private readonly MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model.BoneGroupedModel _boneGrouped;

		/// <summary>
		/// Grouped-tree selection: a bone group, hair group or strand node. Assign it through
		/// SelectedGroupedItem so the coloring, property panel and skeleton notifications follow.
		/// </summary>
		private MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel.BoneGroupedNodeViewModel _selectedGroupedItem;
		/// <summary>
		/// Source of strands with no bone group and of their multi-selection, read back through
		/// SelectedHairStrands.
		/// </summary>
		private readonly MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model.BoneUngroupedModel _boneUngrouped;

		/// <summary>
		/// Single-node ungrouped selection. The strands that commands act on come from the
		/// ungrouped model's own selection, not from this field.
		/// </summary>
		private MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.BoneUngroupedNodeViewModel _selectedUngroupedItem;

		/// <summary>
		/// White, painted over the strands of the selected grouped node after the per-group colors.
		/// </summary>
		private static readonly UnityEngine.Color s_groupedSelectionColor = new Color(1, 1, 1);

		/// <summary>
		/// Orange, painted last, over strands selected in the ungrouped list.
		/// </summary>
		private static readonly UnityEngine.Color s_ungroupedSelectionColor = new Color(1, 0.7f, 0);


		/// <summary>
		/// Carries out bone group deletions for this view model, both single and bulk.
		/// </summary>
		public readonly ActionHandler actionHandler;

		/// <summary>
		/// Re-raises change notifications for the three localization dictionaries so bound text is
		/// read again after a language switch.
		/// </summary>
		protected override void OnUpdateLanguage()
		{
			base.OnUpdateLanguage();
			OnPropertyChanged(nameof(CommonEditableDictionary));
			OnPropertyChanged(nameof(AvatarEditorCommonToolsDictionary));
			OnPropertyChanged(nameof(Dictionary));
		}

		/// <summary>
		/// Derives a stable per-group color: the hash of BoneGroupId seeds System.Random, and its
		/// first NextDouble (0 up to but not including 1) becomes the hue, with saturation and
		/// value fixed at 0.7. Equal hashes give the same seed, so a group gets the same color on
		/// every repaint.
		/// </summary>
		private static Color GetColorForHairBoneGroupPath(CyveZo.Common.SpecificTypes.HairBoneGroupPath path)
		{
			return UnityEngine.Color.HSVToRGB((float)new System.Random(path.BoneGroupId.GetHashCode()).NextDouble(), 0.7f, 0.7f);
		}

		public MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel.BoneGroupedNodeViewModel SelectedGroupedItem
		{
			get => _selectedGroupedItem;
			// Every assignment, even of the same node, recomputes the selection coloring and
			// raises Skeleton, because the skeleton shown is the selected node's.
			set
			{
				_selectedGroupedItem = value;
				OnGroupedSelectionUpdated();
				OnPropertyChanged(nameof(SelectedGroupedItem));
				OnPropertyChanged(nameof(Skeleton));
			}
		}

		/// <summary>
		/// Throws if nothing is selected in the grouped tree; the callers here check
		/// _selectedGroupedItem or CanAddHairToBoneGroup first.
		/// </summary>
		public CyveZo.Common.SpecificTypes.HairBoneGroupPath SelectedGroupedBonePath => _selectedGroupedItem.boneGroupPath;

		/// <summary>
		/// True when at least one ungrouped strand is selected; it depends only on the ungrouped
		/// model's selection, not on SelectedUngroupedItem.
		/// </summary>
		public bool CanCreateHairBoneGroup => _boneUngrouped.SelectionCount > 0;

		/// <summary>
		/// Adding needs both ungrouped strands to add and a grouped node whose bone group path is
		/// the target.
		/// </summary>
		public bool CanAddHairToBoneGroup => CanCreateHairBoneGroup && _selectedGroupedItem != null;

		public MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.BoneUngroupedNodeViewModel SelectedUngroupedItem
		{
			get => _selectedUngroupedItem;
			set
			{
				_selectedUngroupedItem = value;
				OnUngroupedSelectionUpdated();
				OnPropertyChanged(nameof(SelectedUngroupedItem));
			}
		}



		/// <summary>
		/// This screen shows no hair guides, so each read returns a new empty collection.
		/// </summary>
		public override ReadOnlyObservableCollection<DesignEditor.HairGuide.ViewModel.HairGuideViewModel> HairGuides =>
			new ReadOnlyObservableCollection<DesignEditor.HairGuide.ViewModel.HairGuideViewModel>(new ObservableCollection<DesignEditor.HairGuide.ViewModel.HairGuideViewModel>());

		/// <summary>
		/// Backed by ObservablePickableHairs, keyed by strand path and filled by
		/// UpdatePickableHairStrands.
		/// </summary>
		public override ReadOnlyObservableCollection<PickableHair.ViewModel.PickableHairViewModelBase> PickableHairs => ObservablePickableHairs.ObservableValues;

		/// <summary>
		/// Like HairGuides, each read returns a new empty collection, so no strands are editable
		/// here.
		/// </summary>
		public override ReadOnlyObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel> EditableHairStrands =>
			new ReadOnlyObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>(new ObservableCollection<DesignEditor.HairStrand.ViewModel.EditableHairStrandViewModel>());

		public override MilaBex.Studio.HairEditor.Skeleton.ViewModel.SkeletonViewModel Skeleton
		{
			// Null when nothing in the grouped tree is selected.
			get => SelectedGroupedItem?.Skeleton;
		}

		public MilaBex.Studio.HairEditor.BoneEditor.BoneGroupGeneration.ViewModel.BoneGroupGenerationViewModel BoneGroupGeneration { get; }

		public IEnumerable<CyveZo.Common.SpecificTypes.IHairStrandPath> GetHairStrandsInBoneGroup(CyveZo.Common.SpecificTypes.HairBoneGroupPath boneGroupPath)
		{
			return _boneGrouped.GetHairStrandsInBoneGroup(boneGroupPath);
		}

		/// <summary>
		/// Narrows the bone group's strands to those whose HairGroupPath equals the given path,
		/// compared with object.Equals.
		/// </summary>
		public IEnumerable<CyveZo.Common.SpecificTypes.IHairStrandPath> GetHairStrandsInHairGroup(CyveZo.Common.SpecificTypes.HairBoneGroupPath boneGroupPath, CyveZo.Common.SpecificTypes.IHairGroupPath hairGroupPath)
		{
			return _boneGrouped.GetHairStrandsInBoneGroup(boneGroupPath).Where(x => object.Equals(x.HairGroupPath, hairGroupPath));
		}

		/// <summary>
		/// Collects the strands covered by the grouped selection at its own level: a whole bone
		/// group, one hair group inside it, or a single strand. It returns an empty list when
		/// nothing is selected or the node is of another type.
		/// </summary>
		public IEnumerable<IHairStrandPath> SelectedGroupedHairStrands()
		{
			var hairStrandPaths = new List<IHairStrandPath>();
			switch (SelectedGroupedItem)
			{
				case BoneGrouped.ViewModel.BoneGroupNodeViewModel boneGroupItem:
					hairStrandPaths.AddRange(GetHairStrandsInBoneGroup(boneGroupItem.boneGroupPath));
					break;
				case BoneGrouped.ViewModel.HairGroupNodeViewModel hairGroupItem:
					hairStrandPaths.AddRange(GetHairStrandsInHairGroup(hairGroupItem.boneGroupPath, hairGroupItem.hairGroupPath));
					break;
				case BoneGrouped.ViewModel.HairStrandNodeViewModel hairStrandItem:
					hairStrandPaths.Add(hairStrandItem.hairStrandPath);
					break;
			}
			return hairStrandPaths;
		}

		public IEnumerable<IHairStrandPath> SelectedUngroupedHairStrands => _boneUngrouped.SelectedHairStrands;

		public UICulture.SuffixDictionary CommonEditableDictionary { get; } = new("Common.Editable");
		public UICulture.SuffixDictionary AvatarEditorCommonToolsDictionary { get; } = new("GUI.AvatarEditor.Common.Tools");
		public UICulture.SuffixDictionary Dictionary { get; } = new("GUI.AvatarEditor.HairEditor.HairBoneViewModel");
		public ObservableCollection<BoneGrouped.ViewModel.BoneGroupNodeViewModel> GroupedBoneGroups { get; } = new ObservableCollection<BoneGrouped.ViewModel.BoneGroupNodeViewModel>();

		public ObservableCollection<BoneUngrouped.ViewModel.HairGroupNodeViewModel> UngroupedHairGroups { get; } = new ObservableCollection<BoneUngrouped.ViewModel.HairGroupNodeViewModel>();

		public ObservableDictionary<IHairStrandPath, PickableHair.ViewModel.PickableHairViewModelBase> ObservablePickableHairs { get; } = new ObservableDictionary<IHairStrandPath, PickableHair.ViewModel.PickableHairViewModelBase>();


		/// <summary>
		/// Fields are assigned before the last two calls because AutoReselectCategory reads
		/// _hairEditor, and ChangeSelectedPresetCategory writes _model and rebuilds lists from
		/// _engine and both sub-models.
		/// </summary>
		internal ViewModel(BindableResources resources, CurrentFileViewModel currentFileViewModel, GlobalBus globalBus, Model model, MilaBex.Studio.HairEditor.ViewModel hairEditor, ModelPresetsSelector.MultiCustomItemSavingModel multiCustomItemSaving)
			: base(resources, globalBus)
		{
			_engine = currentFileViewModel.model.engine;
			_engineViewModel = currentFileViewModel.Engine;
			_model = model;
			_boneGrouped = new BoneGrouped.Model.BoneGroupedModel(_engine, _model);
			_boneUngrouped = new BoneUngrouped.Model.BoneUngroupedModel(_engine, _model);
			BoneGroupGeneration = new BoneGroupGeneration.ViewModel.BoneGroupGenerationViewModel(resources, _engine, _engineViewModel, _model);

			actionHandler = new ActionHandler(globalBus, _engine, _boneGrouped);

			_hairEditor = hairEditor;

			AutoReselectCategory();
			ChangeSelectedPresetCategory();
		}

		/// <summary>
		/// Keeps the preset selector on a usable category. If the current one is not among the
		/// customizable non-base worn categories, it picks the first of those. When there are none,
		/// it falls back to the first child of all categories, and First throws if that is empty
		/// too.
		/// </summary>
		private void AutoReselectCategory()
		{
			if (!_hairEditor.CustomizableNonBaseHairWornCategories.Contains(_hairEditor.PresetsSelector.SelectedCategory))
			{
				var firstUnlockedCategory = _hairEditor.CustomizableNonBaseHairWornCategories.FirstOrDefault();
				if (firstUnlockedCategory != null)
				{
					_hairEditor.PresetsSelector.SelectedCategory = firstUnlockedCategory;
				}
				else
				{
					_hairEditor.PresetsSelector.SelectedCategory = _hairEditor.PresetsSelector.Categories.Children.First();
				}
			}
		}

		public void OnTransferableGroupListUpdated()
		{
			AutoReselectCategory();
		}

		/// <summary>
		/// Rebuilds GroupedBoneGroups from the grouped model, matching existing nodes by bone group
		/// path; the factory builds a node for each group.
		/// </summary>
		private void UpdateGroupedBoneGroupList()
		{
			// The type the model is aimed at: the selected hair category's, or an accessory's on the accessory bone screen.
			var selectedTransferableType = _model.TransferableType;

			var transferables = _engine.Context.ActiveModel.Transferables;

			IEnumerable<MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.Model.BoneGroupModel> boneGroups = _boneGrouped.BoneGroups;
			// A bone group is listed only when its transferable is found and has the type the model
			// is aimed at; groups whose transferable is missing are dropped.
			boneGroups = boneGroups.Where(x =>
			{
				// Finds the group's transferable by header id with a linear scan of the active
				// model's transferables.
				var transferable = transferables.Values.FirstOrDefault(y => y.Header.Id == x.boneGroupPath.TransferableId);

				// A missing transferable gives a null TypeId, which does not equal the selected
				// type, so the group is dropped.
				return transferable?.TypeId == selectedTransferableType;
			});

			GroupedBoneGroups.Apply(boneGroups, (t, s) => object.Equals(t.boneGroupPath, s.boneGroupPath), s => new BoneGrouped.ViewModel.BoneGroupNodeViewModel(Resources, this, _engine, _boneGrouped, s.boneGroupPath), true);
		}

		/// <summary>
		/// Same filtering as the grouped list, applied to ungrouped hair groups by their hair group
		/// path's transferable id; groups with no found transferable are left out.
		/// </summary>
		private void UpdateUngroupedHairGroupList()
		{
			// The type the model is aimed at: the selected hair category's, or an accessory's on the accessory bone screen.
			var selectedTransferableType = _model.TransferableType;

			var transferables = _engine.Context.ActiveModel.Transferables;

			IEnumerable<MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.Model.HairGroupModel> hairGroups = _boneUngrouped.HairGroups;
			hairGroups = hairGroups.Where(x =>
			{
				var transferable = transferables.Values.FirstOrDefault(y => y.Header.Id == x.hairGroupPath.TransferableId);

				return transferable?.TypeId == selectedTransferableType;
			});

			UngroupedHairGroups.Apply(hairGroups, (t, s) => object.Equals(t.hairGroupPath, s.hairGroupPath), s => new MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.HairGroupNodeViewModel(Resources, this, _engine, _boneUngrouped, s.hairGroupPath), true);
		}

		/// <summary>
		/// Called at construction and on each category change in the preset selector. When the
		/// selected preset category has no transferable group type, it clears both selections and
		/// returns, leaving the model's type and the lists unchanged.
		/// </summary>
		public void ChangeSelectedPresetCategory()
		{
			var transferableGroupType = _hairEditor.PresetsSelector.SelectedPresetCategory?.TransferableGroupType;
			if (transferableGroupType == null)
			{
				SelectedGroupedItem = null;
				SelectedUngroupedItem = null;
				return;
			}
			// Maps the category's group type to the transferable type the model filters by, before
			// the lists are rebuilt for it.
			var transferableType = PresetsSelectorViewModel.s_transferableGroupTypeToTransferableType[transferableGroupType];

			_model.SetTransferableType(transferableType);
			UpdateLists();
		}

		/// <summary>
		/// Selections are cleared before the lists are rebuilt so no node from the old lists stays
		/// selected. Each null assignment already triggers a repaint, and UpdateSelection then runs
		/// once more over the new lists.
		/// </summary>
		private void UpdateLists()
		{
			SelectedGroupedItem = null;
			SelectedUngroupedItem = null;
			UpdateGroupedBoneGroupList();
			UpdateUngroupedHairGroupList();
			UpdateSelection();
			UpdatePickableHairStrands();
			Property = null;
		}

		/// <summary>
		/// With no TransferableId there is nothing to query, so every pickable strand is removed
		/// and a warning is logged.
		/// </summary>
		private void UpdatePickableHairStrands()
		{
			if (_model.TransferableId == null)
			{
				ObservablePickableHairs.Clear();
				Debug.LogWarning("Selected TransferableId is null");
				return;
			}

			// Queries every strand of the current transferable and reconciles the dictionary,
			// building a pickable view model for each strand path.
			ObservableDictionaryUtil.Apply(ObservablePickableHairs, _engine.Context.ExecuteSyncQuery(new GetAllHairStrandsQuery(_model.TransferableId)), s => new MilaBex.Studio.HairEditor.PickableHair.ViewModel.BoneEditorPickableHairViewModel(Resources, _engine, s, this));
		}

		/// <summary>
		/// Looks for the strand in the grouped tree first. It goes to the ungrouped list only if no
		/// grouped node was selected.
		/// </summary>
		public void SelectHairStrand(IHairStrandPath hairStrandPath)
		{
			if (SelectHairStrandInGroupedBoneGroups(hairStrandPath))
			{
				return;
			}

			SelectHairStrandInUngroupedHairGroups(hairStrandPath);
		}

		/// <summary>
		/// Compares strands by HairStrandId only. A bone group node's children are searched two
		/// levels down for the strand node. If the model lists the strand but no node for it exists
		/// yet, the search moves on to the next group and may end with false.
		/// </summary>
		private bool SelectHairStrandInGroupedBoneGroups(IHairStrandPath hairStrandPath)
		{
			foreach (var boneGroup in GroupedBoneGroups)
			{
				var boneGroupedHairStrand = _boneGrouped.GetHairStrandsInBoneGroup(boneGroup.boneGroupPath).FirstOrDefault(x => object.Equals(x.HairStrandId, hairStrandPath.HairStrandId));
				if (boneGroupedHairStrand != null)
				{
					var nodeViewModel = boneGroup.Children
						.SelectMany(x => x.Children.OfType<MilaBex.Studio.HairEditor.BoneEditor.BoneGrouped.ViewModel.HairStrandNodeViewModel>())
						.FirstOrDefault(x => object.Equals(x.hairStrandPath.HairStrandId, hairStrandPath.HairStrandId));
					if (nodeViewModel != null)
					{
						SelectedGroupedItem = nodeViewModel;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Unlike the grouped case, this toggles the strand in the ungrouped selection, so picking
		/// the same ungrouped strand twice deselects it.
		/// </summary>
		private bool SelectHairStrandInUngroupedHairGroups(IHairStrandPath hairStrandPath)
		{
			foreach (var hairGroup in UngroupedHairGroups)
			{
				var boneUngroupedHairStrand = _boneUngrouped.GetHairStrandsInHairGroup(hairGroup.hairGroupPath).FirstOrDefault(x => object.Equals(x.HairStrandId, hairStrandPath.HairStrandId));
				if (boneUngroupedHairStrand != null)
				{
					var nodeViewModel = hairGroup.Children.OfType<MilaBex.Studio.HairEditor.BoneEditor.BoneUngrouped.ViewModel.HairStrandNodeViewModel>()
						.FirstOrDefault(x => object.Equals(x.hairStrandPath.HairStrandId, hairStrandPath.HairStrandId));
					if (nodeViewModel != null)
					{
						nodeViewModel.ToggleHairStrandSelected();
						return true;
					}
				}
			}
			return false;
		}

		private void OnGroupedSelectionUpdated()
		{
			OnPropertyChanged(nameof(CanAddHairToBoneGroup));
			UpdateSelection();
		}

		private void OnUngroupedSelectionUpdated()
		{
			OnPropertyChanged(nameof(CanCreateHairBoneGroup));
			OnPropertyChanged(nameof(CanAddHairToBoneGroup));
			UpdateSelection();
		}

		/// <summary>
		/// Repaints all strand override colors from scratch in three passes. First each grouped
		/// strand gets its group's hue. Then the strands of the selected grouped node get white.
		/// Last, the selected ungrouped strands get orange. The same switch builds the property
		/// panel for the selected node's bone group, or clears it.
		/// </summary>
		private void UpdateSelection()
		{
			_engine.ClearBoneGroupOverrideColor();
			foreach (var boneGroup in _boneGrouped.BoneGroups)
			{
				var color = GetColorForHairBoneGroupPath(boneGroup.boneGroupPath);
				foreach (var hairStrandPath in _boneGrouped.GetHairStrandsInBoneGroup(boneGroup.boneGroupPath))
				{
					_engine.SetBoneGroupOverrideColor(hairStrandPath, color);

					// GroupColor is set inside the strand loop, so a bone group with no strands
					// never has its GroupColor set here.
					foreach (var item in GroupedBoneGroups.Where(x => x.boneGroupPath.BoneGroupId == boneGroup.boneGroupPath.BoneGroupId))
					{
						item.GroupColor = color;
					}
				}
			}
			switch (SelectedGroupedItem)
			{
				case BoneGrouped.ViewModel.BoneGroupNodeViewModel groupedSelectedBoneItem:
					foreach (var hairStrandPath in _boneGrouped.GetHairStrandsInBoneGroup(groupedSelectedBoneItem.boneGroupPath))
					{
						_engine.SetBoneGroupOverrideColor(hairStrandPath, s_groupedSelectionColor);
					}

					Property = new MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel(Resources, _engine, _engineViewModel, this, groupedSelectedBoneItem.boneGroupPath);
					break;
				case BoneGrouped.ViewModel.HairGroupNodeViewModel groupedSelectedHairItem:
					foreach (var hairStrandPath in _boneGrouped.GetHairStrandsInHairGroup(groupedSelectedHairItem.boneGroupPath, groupedSelectedHairItem.hairGroupPath))
					{
						_engine.SetBoneGroupOverrideColor(hairStrandPath, s_groupedSelectionColor);
					}

					Property = new MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel(Resources, _engine, _engineViewModel, this, groupedSelectedHairItem.boneGroupPath);
					break;
				case BoneGrouped.ViewModel.HairStrandNodeViewModel groupedSelectedHairstrandItem:
					_engine.SetBoneGroupOverrideColor(groupedSelectedHairstrandItem.hairStrandPath, s_groupedSelectionColor);

					Property = new MilaBex.Studio.HairEditor.BoneEditor.Property.ViewModel.BoneGroupPropertyViewModel(Resources, _engine, _engineViewModel, this, groupedSelectedHairstrandItem.boneGroupPath);
					break;
				default:
					Property = null;
					break;
			}
			foreach (var hairStrandPath in SelectedUngroupedHairStrands)
			{
				_engine.SetBoneGroupOverrideColor(hairStrandPath, s_ungroupedSelectionColor);
			}
		}

		/// <summary>
		/// The new group's name index is the count of listed groups plus one: with 2 groups listed
		/// it uses 3. Only groups of the current transferable type are counted.
		/// </summary>
		public void CreateHairBoneGroup()
		{
			if (!CanCreateHairBoneGroup)
			{
				return;
			}

			var parameterGenerationInfo = _engineViewModel.GetParameterGenerationInfo();

			var name = CyveZo.Common.HairLocalizationKeyUtil.CreateHairBoneGroupIndexed(GroupedBoneGroups.Count + 1);
			var command = new CreateHairBoneGroupCommand(SelectedUngroupedHairStrands, parameterGenerationInfo, name);
			_engine.Context.ExecuteSyncCommand(command);
		}

		public void AddHairToBoneGroup()
		{
			if (!CanAddHairToBoneGroup)
			{
				return;
			}

			var command = new AddHairBoneGroupCommand(SelectedUngroupedHairStrands, SelectedGroupedBonePath);
			_engine.Context.ExecuteSyncCommand(command);
		}

		/// <summary>
		/// Works on a reversed array copy, last listed group first, because deletions can raise
		/// list updates that rebuild GroupedBoneGroups during the loop.
		/// </summary>
		public void DeleteAllHairBoneGroup()
		{
			foreach (var boneGroup in GroupedBoneGroups.Reverse().ToArray())
			{
				actionHandler.DeleteBoneGroup(boneGroup.boneGroupPath);
			}
		}

		/// <summary>
		/// Removes every listed bone group before generating new ones from the generation settings.
		/// </summary>
		public void GenHairBoneGroup()
		{
			DeleteAllHairBoneGroup();
			BoneGroupGeneration.GenHairBoneGroup();
		}

		/// <summary>
		/// The hint command gets the strands at the selected node's level (bone group, hair group
		/// or single strand), plus the selected node's bone group path.
		/// </summary>
		public void SetAxisHint()
		{
			if (_selectedGroupedItem == null)
			{
				return;
			}

			var hairStrands = SelectedGroupedHairStrands();
			var parameterGenerationInfo = _engineViewModel.GetParameterGenerationInfo();

			var command = new CreateHairBoneAxisHintCommand(hairStrands, parameterGenerationInfo, SelectedGroupedBonePath);
			_engine.Context.ExecuteSyncCommand(command);
		}

		/// <summary>
		/// Only an empty bone group is deleted; a group that still has strands is left as is, with
		/// no message. If the deleted group was selected, the first listed group (or null) becomes
		/// the selection.
		/// </summary>
		public void DeleteBoneGroup(HairBoneGroupPath boneGroupPath)
		{
			if (GetHairStrandsInBoneGroup(boneGroupPath).Any())
			{
				return;
			}
			actionHandler.DeleteBoneGroup(boneGroupPath);
			if (SelectedGroupedItem != null && SelectedGroupedItem.boneGroupPath == boneGroupPath)
			{
				SelectedGroupedItem = GroupedBoneGroups.FirstOrDefault();
			}
			Property = null;
			OnPropertyChanged(nameof(DeleteBoneGroup));
			if (Skeleton == null)
			{
				return;
			}
			// Skeleton now reads from the newly selected node, so this clears that node's
			// skeleton.
			Skeleton.Skeleton = null;
		}

		/// <summary>
		/// Each subscription here has a matching removal in OnLeaveFeature; attachment delegates
		/// are enabled only while this screen is active.
		/// </summary>
		internal override void OnEnterFeature()
		{
			_engine.SetDisableAttachmentDelegates(false);
			_engine.AddTransferableGroupListUpdatedEventListener(this);
			_model.AddHairTransferableIdUpdatedEventListener(this);
			_hairEditor.PresetsSelector.SelectedCategoryUpdate += ChangeSelectedPresetCategory;

			_boneUngrouped.AddListUpdatedListener(this);
			_boneUngrouped.AddSelectionUpdatedListener(this);
			_boneGrouped.AddListUpdatedListener(this);
			GlobalBus.PointerClickNotHit3D += OnPointerClickNotHit3D;
		}

		/// <summary>
		/// Clears both model selections and the engine colors; the grouped SelectedGroupedItem
		/// field is not reset here.
		/// </summary>
		public void ClearSelection()
		{
			_boneGrouped.ClearSelection();
			_boneUngrouped.ClearSelection();
			_engine.ClearBoneGroupOverrideColor();
		}

		internal override void OnLeaveFeature()
		{
			// Runs before the listeners are removed, so selection notifications raised by the
			// clear still reach this object.
			ClearSelection();

			_engine.SetDisableAttachmentDelegates(true);
			_engine.RemoveTransferableGroupListUpdatedEventListener(this);
			_model.RemoveHairTransferableIdUpdatedEventListener(this);
			_hairEditor.PresetsSelector.SelectedCategoryUpdate -= ChangeSelectedPresetCategory;
			_boneUngrouped.RemoveListUpdatedListener(this);
			_boneUngrouped.RemoveSelectionUpdatedListener(this);
			_boneGrouped.RemoveListUpdatedListener(this);
			GlobalBus.PointerClickNotHit3D -= OnPointerClickNotHit3D;
		}

		void BoneUngrouped.Model.IBoneUngroupedListUpdatedListener.OnListUpdated()
		{
			UpdateUngroupedHairGroupList();
		}

		void BoneUngrouped.Model.IBoneUngroupedSelectionUpdatedListener.OnSelectionUpdated()
		{
			OnUngroupedSelectionUpdated();
		}

		/// <summary>
		/// After the rebuild it checks that the selected node's path still exists in the model.
		/// With no selection, exists stays false, so the null assignment still runs and repaints
		/// the colors.
		/// </summary>
		void BoneGrouped.Model.IBoneGroupedListUpdatedListener.OnListUpdated()
		{
			UpdateGroupedBoneGroupList();
			var exists = false;
			switch (SelectedGroupedItem)
			{
				case BoneGrouped.ViewModel.BoneGroupNodeViewModel boneGroupViewModel:
					exists = _boneGrouped.HasBoneGroup(boneGroupViewModel.boneGroupPath);
					break;
				case BoneGrouped.ViewModel.HairGroupNodeViewModel hairGroupViewModel:
					exists = _boneGrouped.HasHairGroup(hairGroupViewModel.boneGroupPath, hairGroupViewModel.hairGroupPath);
					break;
				case BoneGrouped.ViewModel.HairStrandNodeViewModel hairStrandViewModel:
					exists = _boneGrouped.HasHairStrand(hairStrandViewModel.boneGroupPath, hairStrandViewModel.hairStrandPath);
					break;
			}
			if (!exists)
			{
				SelectedGroupedItem = null;
			}
		}

		/// <summary>
		/// A new transferable id changes which groups and strands belong on screen, so both lists,
		/// the selection and the pickable strands are rebuilt.
		/// </summary>
		public void OnHairTransferableIdUpdated()
		{
			UpdateLists();
		}

		/// <summary>
		/// A click that hits nothing in 3D clears only the grouped selection; the ungrouped
		/// selection stays.
		/// </summary>
		private void OnPointerClickNotHit3D(PointerInfo pointerinfo)
		{
			SelectedGroupedItem = null;
		}
	}
}
