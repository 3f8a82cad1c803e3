/*
 * Drives the hair design editor screen: it holds the active tool, the selected hair node and the
 * gizmo state, and builds a new mode view model whenever the tool changes. It keeps the hair group
 * node list in step with the engine for the model's current transferable id. That list is rebuilt
 * after HairGroupChildren content updates, after transferable id changes and after preset category
 * changes, which also set the model's transferable type first. The engine and model listeners and
 * the global pointer handler are attached only between OnEnterFeature and OnLeaveFeature. Add
 * commands go to the engine context, while delete and smooth go through the action handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Collections.ObjectModel;
using System.Collections.Immutable;
using UnityEngine;
using Mux;
using MilaBex.UI.Component;
using static MilaBex.UI.Component.EventSystem3D;
using MilaBex.UI.Util;
using MilaBex.Studio;
using MilaBex.Studio.AccessoryEditor;
using MilaBex.Studio.Analytics;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Material.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Material.Model;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.ControlPointMode.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.BrushMode.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.SelectMode.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.RetouchMode.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo;
using CyveZo.Protobuf;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.Algorithm;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using CyveZo.Editing;
using Task = System.Threading.Tasks.Task;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.UI;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.HairEditor.Skeleton.ViewModel;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;

namespace MilaBex.Studio.HairEditor.DesignEditor {
	/// <summary>
	/// This class represents HairEditor view model of MVVM.
	/// </summary>
	public sealed class ViewModel : SubEditorViewModelBase, ITransferableContentUpdatedEventListener, ITransferableGroupListUpdatedEventListener, Model.IHairTransferableIdUpdatedEventListener {
		private readonly CurrentFileViewModel _currentFileViewModel;
		private readonly Model _model;
		private readonly MilaBex.Studio.Engine.Model _engine;
		private readonly MilaBex.Studio.Engine.ViewModel _engineViewModel;
		private readonly MilaBex.Studio.HairEditor.ViewModel _hairEditor;

		private Tool _currentTool;
		/// <summary>
		/// 前回の髪の毛レタッチツールの有効化状況を記憶する用の変数
		/// </summary>
		private Tool _retouchToolTemporarilyEnabledRestoreTool;
		private bool _retouchToolTemporarilyEnabled;
		/// <summary>
		/// Assigned directly in the constructor, which skips the Mode setter, so no Property is
		/// built for the initial select mode.
		/// </summary>
		private ModeViewModelBase _mode;
		private bool _isMirroring;
		private NodeViewModel<ViewModel> _selectedItem;

		public CurrentFileViewModel CurrentFileViewModel {
			get { return _currentFileViewModel; }
		}
		public Tool CurrentTool {
			get { return _currentTool; }
			// There is no equality check, so assigning the same tool still builds a fresh mode
			// view model. UpdateMode runs before the notifications, so listeners of CurrentTool
			// already see the new Mode. The gizmo flags are raised here because they all depend on
			// the tool.
			set {
				_currentTool = value;
				this.UpdateMode();
				OnPropertyChanged("CurrentTool");

				NotifyGizmoPropertyChanged();
			}
		}

		/// <summary>
		/// ギズモ可能か
		/// </summary>
		public bool IsGizmoSelectable {
			get { return CurrentTool == Tool.Hand; }
		}

		/// <summary>
		/// ギズモ操作可能か
		/// </summary>
		public bool IsGizmoInteractable {
			// Needs the Hand tool and a selected node that is a HairGroupNodeViewModel. A strand
			// selection never enables the gizmo.
			get { return IsGizmoSelectable && SelectedItem is HairGroupNodeViewModel; }
		}

		public GizmoMode GizmoIconMode {
			get { return _gizmoIconMode; }
			set {
				_gizmoIconMode = value;

				NotifyGizmoPropertyChanged();
			}
		}

		internal void SetGizmoMode(GizmoMode gizmoMode) {
			// Requests are dropped while not interactable, so GizmoIconMode keeps its earlier
			// value. The GizmoIconMode setter itself does not check this.
			if (IsGizmoInteractable) {
				GizmoIconMode = gizmoMode;
			}
		}

		/// <summary>
		/// All four flags are false whenever the gizmo is not interactable, whatever GizmoIconMode
		/// holds.
		/// </summary>
		public bool IsTranslateGizmoEnabled => IsGizmoInteractable && GizmoIconMode == GizmoMode.Translate;
		public bool IsRotateGizmoEnabled => IsGizmoInteractable && GizmoIconMode == GizmoMode.Rotate;
		public bool IsScaleGizmoEnabled => IsGizmoInteractable && GizmoIconMode == GizmoMode.Scale;
		public bool IsGizmoEnabled => IsGizmoInteractable && GizmoIconMode != GizmoMode.None;


		/// <summary>
		/// Called from the CurrentTool, SelectedItem and GizmoIconMode setters, because every gizmo
		/// flag is derived from those three values.
		/// </summary>
		private void NotifyGizmoPropertyChanged() {
			OnPropertyChanged("IsGizmoSelectable");
			OnPropertyChanged("IsGizmoInteractable");
			OnPropertyChanged("GizmoIconMode");
			OnPropertyChanged("IsTranslateGizmoEnabled");
			OnPropertyChanged("IsRotateGizmoEnabled");
			OnPropertyChanged("IsScaleGizmoEnabled");
			OnPropertyChanged("IsGizmoEnabled");
		}

		/// <summary>
		/// 髪のレタッチツールを一時的に利用するか
		/// </summary>
		public bool RetouchToolTemporarilyEnabled {
			get { return _retouchToolTemporarilyEnabled; }
			set {
				// Without this guard, a second true would overwrite the saved tool with Retouch
				// itself. Example: with Brush active, true saves Brush and switches to Retouch,
				// and false switches back to Brush. Any tool chosen in between is replaced on
				// release.
				if (_retouchToolTemporarilyEnabled == value) { return; }

				_retouchToolTemporarilyEnabled = value;

				if (_retouchToolTemporarilyEnabled) {
					_retouchToolTemporarilyEnabledRestoreTool = CurrentTool;
					CurrentTool = Tool.Retouch;
				} else {
					CurrentTool = _retouchToolTemporarilyEnabledRestoreTool;
				}

				OnPropertyChanged("RetouchToolTemporarilyEnabled");
			}
		}

		public ModeViewModelBase Mode {
			get { return _mode; }
			private set {
				// HairGuides, PickableHairs and EditableHairStrands all forward to Mode, so they
				// are re-notified here along with Property.
				_mode = value;
				OnPropertyChanged("Mode");
				// Property is rebuilt by the new mode for the selection that is already current.
				this.Property = this.Mode.CreateProperty(this.SelectedItem);
				OnPropertyChanged("CanAddBangsHair");
				OnPropertyChanged("HairGuides");
				OnPropertyChanged("PickableHairs");
				OnPropertyChanged("EditableHairStrands");
				OnPropertyChanged("Property");
				OnPropertyChanged("_Properties");
			}
		}

		public bool CanAddBangsHair {
			// This has the same rule as IsGizmoSelectable. It is notified from the Mode setter,
			// which only runs for the tools that UpdateMode handles.
			get { return CurrentTool == Tool.Hand; }
		}
		public bool CanUseRetouchTool {
			get { return SelectedItem is BrushHairStrandNodeViewModel; }
		}
		public bool IsMirroring {
			get { return _isMirroring; }
			set {
				_isMirroring = value;
				OnPropertyChanged("IsMirroring");
			}
		}
		public override ReadOnlyObservableCollection<HairGuide.ViewModel.HairGuideViewModel> HairGuides {
			get { return this.Mode.HairGuides; }
		}
		public override ReadOnlyObservableCollection<PickableHair.ViewModel.PickableHairViewModelBase> PickableHairs => this.Mode.PickableHairs.ObservableValues;
		public override ReadOnlyObservableCollection<HairStrand.ViewModel.EditableHairStrandViewModel> EditableHairStrands {
			get { return this.Mode.EditableHairStrands; }
		}
		public ObservableCollection<HairGroupNodeViewModel> HairGroups { get; }
		public NodeViewModel<ViewModel> SelectedItem {
			get { return _selectedItem; }
			set {
				// The cast to object makes this a reference comparison that bypasses any
				// overloaded equality operator. Assigning null while nothing is selected returns
				// here.
				if ((object)_selectedItem == (object)value) { return; }
				_selectedItem = value;

				// The mode is told about the change before Property is rebuilt from it.
				this.Mode.OnSelectedItemChanged(value);

				this.Property = this.Mode.CreateProperty(value);
				OnPropertyChanged("SelectedItem");
				OnPropertyChanged("CanUseRetouchTool");
				NotifyGizmoPropertyChanged();
			}
		}
		public override SkeletonViewModel Skeleton => null;

		public SuffixDictionary CommonEditableDictionary { get; } = new SuffixDictionary("Common.Editable");
		public SuffixDictionary AvatarEditorCommonToolsDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.Common.Tools");
		public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairEditorViewModel");
		public SuffixDictionary AvatarEditorCommonGizmosDictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.Common.Gizmos");

		public readonly ActionHandler actionHandler;
		internal readonly MaterialThumbnailCollectionModel materialThumbnailCollection;

		private GizmoMode _gizmoIconMode = GizmoMode.None;

		/// <summary>
		/// The editor starts with the Hand tool, select mode and no selection.
		/// </summary>
		internal ViewModel(BindableResources resources,
			CurrentFileViewModel currentFileViewModel,
			GlobalBus globalBus,
			Model model,
			MilaBex.Studio.Engine.Model engine,
			MilaBex.Studio.Engine.ViewModel engineViewModel,
			MilaBex.Studio.HairEditor.ViewModel hairEditor
		) : base(resources, globalBus) {
			_currentFileViewModel = currentFileViewModel;
			_model = model;
			_engine = engine;
			materialThumbnailCollection = new MaterialThumbnailCollectionModel(engine);
			_engineViewModel = engineViewModel;
			_mode = new SelectModeViewModel(this, globalBus, currentFileViewModel, model, engine, engineViewModel, null);
			_currentTool = Tool.Hand;
			HairGroups = new ObservableCollection<HairGroupNodeViewModel>();
			actionHandler = new ActionHandler(globalBus, engine);
			// This must be set before the two calls below, since both read the parent editor's
			// presets selector.
			_hairEditor = hairEditor;

			// This first makes sure the selected category is a customizable one, then applies the
			// preset category to the model and refreshes the hair group list.
			this.AutoReselectCategory();
			this.ChangeSelectedPresetCategory();
		}

		/// <summary>
		/// If the selected category is not among the customizable worn categories, the first of
		/// those is chosen. When there are none, the first child of Categories is used, and First
		/// throws if that list is empty.
		/// </summary>
		void AutoReselectCategory() {
			if (!_hairEditor.CustomizableNonBaseHairWornCategories.Contains(_hairEditor.PresetsSelector.SelectedCategory)) {
				var firstCategory = _hairEditor.CustomizableNonBaseHairWornCategories.FirstOrDefault();
				if (firstCategory != null) {
					_hairEditor.PresetsSelector.SelectedCategory = firstCategory;
				} else {
					_hairEditor.PresetsSelector.SelectedCategory = _hairEditor.PresetsSelector.Categories.Children.First();
				}
			}
		}

		public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs) {
			// Only HairGroupChildren updates rebuild the list. Every other content type is
			// ignored.
			if (type.Match(TransferableContentType.HairGroupChildren)) {
				this.UpdateHairGroupList(transferableId);
			}
		}

		public void OnTransferableGroupListUpdated() {
			this.AutoReselectCategory();
		}

		private void UpdateHairGroupList(string transferableId) {
			// A null id empties the list and logs a warning, and the selection is left untouched.
			if (transferableId == null) {
				HairGroups.Clear();
				UnityEngine.Debug.LogWarning("Selected TransferableId is null");
				return;
			}

			var hairGroups = _engine.Context.ExecuteSyncQuery(new GetHairGroupListQuery(transferableId));

			// Apply receives a matcher, which compares a node's HairGroupPath with a queried path,
			// and CreateHairGroupNode as the factory for new nodes.
			HairGroups.Apply(hairGroups, (t, s) => Equals(t.HairGroupPath, s), s => CreateHairGroupNode(Resources, this, _engine, transferableId, s));
			// A selected group or strand is cleared when the engine reports that its path is no
			// longer valid. Other selections are kept.
			switch (SelectedItem) {
				case HairGroupNodeViewModel hairGroupNode:
					if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairGroupNode.HairGroupPath))) {
						SelectedItem = null;
					}
					break;
				case HairStrandNodeViewModel hairStrandNode:
					if (!_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(hairStrandNode.HairStrandPath))) {
						SelectedItem = null;
					}
					break;
				default:
					break;
			}
		}

		private static HairGroupNodeViewModel CreateHairGroupNode(BindableResources resources, ViewModel designEditor, MilaBex.Studio.Engine.Model engine, string transferableId, IHairGroupPath hairGroup) {
			// Any path type other than brush or procedural throws InvalidOperationException.
			switch (hairGroup) {
				case BrushHairGroupPath brushHairGroup:
					return new BrushHairGroupNodeViewModel(resources, designEditor, engine, brushHairGroup);
				case ProceduralHairGroupPath proceduralHairGroup:
					return new ProceduralHairGroupNodeViewModel(resources, designEditor, engine, proceduralHairGroup);
				default:
					throw new System.InvalidOperationException();
			}
		}

		public void AddBrushGuide() {
			var transferableId = this._model.TransferableId;
			if (transferableId == null) {
				UnityEngine.Debug.LogWarning("Selected TransferableId is null");
				return;
			}

			var attachmentPointBoneName = "J_Bip_C_Head";

			// The index counts only brush groups. For example, two brush groups and one procedural
			// group give index 3.
			var hairIndex = _engine.Context.ExecuteSyncQuery(new GetHairGroupListQuery(transferableId))
				.Count(x => x is BrushHairGroupPath) + 1;
			var localizeKey = HairLocalizationKeyUtil.CreateBrushHairGroupIndexed(hairIndex);

			var defaultMaterialPath = _engine.Context.ExecuteSyncQuery(new GetDefaultHairMaterialIdQuery());

			var initialGuide = GenerateInitialGuide();
			var command = new AddBrushHairGroupCommand(transferableId, attachmentPointBoneName, localizeKey, defaultMaterialPath,
				initialGuide);
			// The command runs synchronously. The node list is not changed here.
			_engine.Context.ExecuteSyncCommand(command);
		}

		public void AddProceduralGuide() {
			var transferableId = this._model.TransferableId;
			if (transferableId == null) {
				UnityEngine.Debug.LogWarning("Selected TransferableId is null");
				return;
			}

			var attachmentPointBoneName = "J_Bip_C_Head";

			// Procedural groups are numbered separately from brush groups, so the first procedural
			// group gets 1 even if brush groups exist.
			var hairIndex = _engine.Context.ExecuteSyncQuery(new GetHairGroupListQuery(transferableId))
				.Count(x => x is ProceduralHairGroupPath) + 1;
			var localizeKey = HairLocalizationKeyUtil.CreateProceduralHairGroupIndexed(hairIndex);

			var defaultMaterialPath = _engine.Context.ExecuteSyncQuery(new GetDefaultHairMaterialIdQuery());

			var initialGuide = GenerateInitialGuide();
			var command = new AddProceduralHairGroupCommand(transferableId, attachmentPointBoneName, localizeKey,
				defaultMaterialPath, initialGuide);
			_engine.Context.ExecuteSyncCommand(command);
		}

		private Guide GenerateInitialGuide() {
			// The guide starts from the default parameter set and the engine view model's hair
			// guide reference, with isSwitchFront fixed to true.
			var parameterSet = HairDefaultUtil.GuideParameterSet();
			var hairDesignReference = _engineViewModel.GetHairGuideReference();
			
			var isSwitchFront = true;
			return GuideUtil.Generate(new Guide(), parameterSet, hairDesignReference, isSwitchFront);
		}

		private void UpdateMode() {
			// Each handled tool gets a new mode built with the current selection. Any other tool
			// leaves Mode and Property as they were.
			switch (this.CurrentTool) {
				case Tool.Hand:
					this.Mode = new SelectModeViewModel(this, globalBus, _currentFileViewModel, _model, _engine, _engineViewModel, _selectedItem);
					break;
				case Tool.Brush:
					this.Mode = new BrushModeViewModel(this, globalBus, _currentFileViewModel, _model, _engine, _selectedItem);
					break;
				case Tool.Retouch:
					this.Mode = new RetouchModeViewModel(this, globalBus.Common3D, _engine, _selectedItem);
					break;
				case Tool.ControlPoint:
					this.Mode = new ControlPointModeViewModel(this.Resources, globalBus, _currentFileViewModel, this, _engine, _engineViewModel, _model, _selectedItem);
					break;
				default:
					break;
			}
		}

		public void SelectHairStrand(IHairStrandPath hairStrandPath) {
			// There is no break, so if several strands match, the last one scanned is selected. If
			// none match, the selection is unchanged.
			foreach (var hairGroup in this.HairGroups) {
				foreach (var child in hairGroup.Children) {
					var _hairStrand = child as HairStrandNodeViewModel;
					if (_hairStrand != null && Equals(_hairStrand.HairStrandPath, hairStrandPath)) {
						SelectedItem = _hairStrand;
					}
				}
			}
		}

		internal override void OnEnterFeature() {
			// Events are detached while the feature is inactive, so the call at the end re-syncs
			// with any category change made in the meantime.
			_hairEditor.PresetsSelector.SelectedCategoryUpdate += ChangeSelectedPresetCategory;
			this._engine.AddTransferableContentUpdatedEventListener(this);
			this._engine.AddTransferableGroupListUpdatedEventListener(this);
			this._model.AddHairTransferableIdUpdatedEventListener(this);
			this.GlobalBus.PointerClickNotHit3D += OnPointerClickNotHit3D;
			ChangeSelectedPresetCategory();
		}

		internal override void OnLeaveFeature() {
			_hairEditor.PresetsSelector.SelectedCategoryUpdate -= ChangeSelectedPresetCategory;
			this._engine.RemoveTransferableContentUpdatedEventListener(this);
			this._engine.RemoveTransferableGroupListUpdatedEventListener(this);
			this._model.RemoveHairTransferableIdUpdatedEventListener(this);
			this.GlobalBus.PointerClickNotHit3D -= OnPointerClickNotHit3D;
			// Leaving clears the engine's selected-hair outline but keeps SelectedItem.
			ClearSelectHairOutLine();
		}

		public void DeleteSelectedItem() {
			switch(SelectedItem) {
				case BrushHairGroupNodeViewModel brushHairGroup:
					actionHandler.DeleteBrushHairGroup(brushHairGroup.brushHairGroupPath);
					break;
				case BrushHairStrandNodeViewModel brushHairStrand:
					actionHandler.DeleteBrushHairStrand(brushHairStrand.brushHairStrandPath);
					break;
				case ProceduralHairGroupNodeViewModel proceduralHairGroup:
					actionHandler.DeleteProceduralHairGroup(proceduralHairGroup.proceduralHairGroupPath);
					break;
				default:
					// Procedural strands and all other node types are not deletable here.
					return;
			}
		}
		public void SmoothSelectedItem() {
			switch(SelectedItem) {
				// Procedural groups are not smoothed. Mirroring applies only to brush strands.
				case BrushHairGroupNodeViewModel brushHairGroup:
					actionHandler.SmoothBrushHairGroup(brushHairGroup.brushHairGroupPath);
					break;
				case BrushHairStrandNodeViewModel brushHairStrand:
					if (IsMirroring) {
						actionHandler.SmoothMirroredBrushHairStrand(brushHairStrand.brushHairStrandPath);
					} else {
						actionHandler.SmoothBrushHairStrand(brushHairStrand.brushHairStrandPath);
					}
					break;
				default:
					break;
			}
		}

		internal void ChangeSelectedPresetCategory() {
			string presetCategory = _hairEditor.PresetsSelector.SelectedPresetCategory?.TransferableGroupType;
			// With no preset category, the selection is cleared and the model's transferable type
			// is left unchanged.
			if (presetCategory == null) {
				SelectedItem = null;
				return;
			}
			var transferableType = PresetsSelectorViewModel.s_transferableGroupTypeToTransferableType[presetCategory];
			_model.SetTransferableType(transferableType);
			UpdateLists();
		}

		private void UpdateLists() {
			// Clearing first means the validity check in UpdateHairGroupList always finds no
			// selection after a list reload.
			SelectedItem = null;
			this.UpdateHairGroupList(this._model.TransferableId);
		}

		/// <summary>
		/// 選択中の毛の輪郭線のクリアする
		/// </summary>
		private void ClearSelectHairOutLine() {
			_engine.ClearSelectedHairs();
		}

		public void OnHairTransferableIdUpdated() {
			// Called by the model when its hair transferable id changes, which resets the
			// selection and reloads the groups.
			UpdateLists();
		}

		private void OnPointerClickNotHit3D(PointerInfo pointerinfo) {
			// A click that hits nothing in the 3D view deselects, and this also resets Property
			// and the gizmo flags through the SelectedItem setter.
			SelectedItem = null;
		}
	}
}
