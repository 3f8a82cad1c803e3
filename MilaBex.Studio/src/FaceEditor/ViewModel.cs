/*
 * Drives the face editor screen by pairing the preset selector with expression parameter
 * categories built once from the static face expression info. While the selector's category is the
 * expression category, all face blend shapes are zeroed and only the selected expression
 * category's shape is set to full weight. Selection changes, history status updates and group list
 * updates each re-raise the flags that depend on engine state.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Mux;
using Mux.Markup;
using UnityEngine;
using VRM;
using MilaBex.Studio.Engine;
using MilaBex.Studio.ExpressionParameter;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI;
using CyveZo;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.FaceEditor
{
	public sealed class ViewModel : FeatureViewModelBase, IHistoryStatusUpdatedEventListener, ITransferableGroupListUpdatedEventListener
	{
		private readonly Model _model;
		private readonly MilaBex.Studio.Engine.Model _engine;
		private PresetsSelectorViewModel _presetsSelector;
		private ExpressionParameterCategoryViewModel _selectedExpressionParameterCategory;

		public PresetsSelectorViewModel PresetsSelector
		{
			get
			{
				// Every read of PresetsSelector raises change notices for both expression flags,
				// so bindings that go through it re-read IsExpression and IsNotExpression.
				OnPropertyChanged(nameof(IsExpression));
				OnPropertyChanged(nameof(IsNotExpression));
				return _presetsSelector;
			}
			set => _presetsSelector = value;
		}
		public MultiCustomItemSavingModel MultiCustomItemSavingModel => _model.MultiCustomItemSavingModel;
		public ExpressionParameterCategoryViewModel SelectedExpressionParameterCategory
		{
			get => _selectedExpressionParameterCategory;
			set
			{
				_selectedExpressionParameterCategory = value;
				// Names are refreshed down to every parameter, then the preview moves to this
				// category's shape. A null value skips the refresh, and in the expression category
				// it leaves every shape at zero.
				_selectedExpressionParameterCategory?.UpdateLanguage();

				UpdateExpression();
				OnPropertyChanged();
			}
		}

		public System.Collections.Generic.IReadOnlyCollection<ExpressionParameterCategoryViewModel> ExpressionParameterCategories { get; }

		public bool IsExpression => _presetsSelector.SelectedCategory is ExpressionCategoryViewModel;
		public bool IsNotExpression => !IsExpression;

		public bool CanEnterTextureEditor
		{
			get
			{
				if (PresetsSelector.SelectedCategory == null)
				{
					return false;
				}

				// The group type must be one the texture editor lists for faces; a type absent
				// from s_faceCategories gives false.
				if (TextureEditor.ViewModel.s_faceCategories.All(category => category.TransferableGroupType != PresetsSelector.SelectedCategory.TransferableGroupType))
				{
					return false;
				}

				// A null ID means no group of this type exists on the model.
				if (_engine.Context.GetTransferableGroupIdOfType(PresetsSelector.SelectedCategory.TransferableGroupType) == null)
				{
					return false;
				}

				return true;
			}
		}

		public bool CanBakeColorToTexture
		{
			get
			{
				if (PresetsSelector.SelectedCategory == null)
				{
					return false;
				}

				var transferableGroupId = _engine.Context.GetTransferableGroupIdOfType(PresetsSelector.SelectedCategory.TransferableGroupType);
				if (transferableGroupId == null)
				{
					return false;
				}

				// Baking is offered only while the group's texture is unedited; once the query
				// reports an edit, this returns false.
				return !_engine.Context.ExecuteSyncQuery(new GetIsTextureInTransferableGroupEditedQuery(transferableGroupId));
			}
		}

		public bool IsRightPanelActive => HasCategorySelectedItem();

		internal ViewModel(
			BindableResources resources,
			GlobalBus globalBus,
			Model model,
			MilaBex.Studio.Engine.Model engine,
			PresetsSelectorViewModel presetsSelectorViewModel) : base(resources, globalBus)
		{
			_model = model;
			_engine = engine;
			// This must precede setting SelectedExpressionParameterCategory below, because that
			// setter reaches IsExpression, which reads _presetsSelector.
			_presetsSelector = presetsSelectorViewModel;
			// Each change of the selector's category reruns UpdateExpression and re-raises the
			// dependent flags.
			PresetsSelector.SelectedCategoryUpdate += OnChangeSelectedCategory;

			ExpressionParameterCategories = InitExpression(resources, globalBus, engine);

			SelectedExpressionParameterCategory = ExpressionParameterCategories.FirstOrDefault();

			OnPropertyChanged(nameof(IsExpression));
			OnPropertyChanged(nameof(IsNotExpression));
			_engine.AddHistoryStatusUpdatedEventListener(this);
		}

		private void OnChangeSelectedCategory()
		{
			UpdateExpression();
			OnPropertyChanged(nameof(IsExpression));
			OnPropertyChanged(nameof(IsNotExpression));
			OnPropertyChanged(nameof(CanEnterTextureEditor));
			OnPropertyChanged(nameof(CanBakeColorToTexture));
			OnPropertyChanged(nameof(IsRightPanelActive));
		}

		private System.Collections.Generic.IReadOnlyCollection<ExpressionParameterCategoryViewModel> InitExpression
		(
			BindableResources resources,
			GlobalBus globalBus,
			MilaBex.Studio.Engine.Model engine
		)
		{
			var categoryModels = new System.Collections.Generic.List<ExpressionParameter.ExpressionParameterCategory>();
			// Every category gets the full set of parts from AllParts and differs only in the
			// category name used as each parameter's synthesized key. For example, 3 categories
			// and 2 parts of 4 parameters give 24 parameter models.
			foreach (var categoryInfo in MilaBex.Studio.ExpressionParameter.Base.FaceExpressionInfo.AllCategories)
			{
				var parts = new System.Collections.Generic.List<ExpressionParameter.ExpressionParameterPart>();
				foreach (var (partKey, parameterInfos) in MilaBex.Studio.ExpressionParameter.Base.FaceExpressionInfo.AllParts)
				{

					var parameters = new System.Collections.Generic.List<ExpressionParameter.IExpressionParameter>();
					foreach (var parameterInfo in parameterInfos)
					{
						// Each parameter entry holds the base key first and the physical blend
						// shape key second.
						const int valueBaseCompatKeyIndex = 0;
						const int valuePhysicalKeyIndex = 1;

						string nameCompatKey = categoryInfo.Name;
						string baseCompatKey = parameterInfo[valueBaseCompatKeyIndex];
						string physicalKey = parameterInfo[valuePhysicalKeyIndex];

						parameters.Add(new ExpressionParameter.ExpressionParameter(nameCompatKey, baseCompatKey, physicalKey));
					}
					
					parts.Add(new ExpressionParameter.ExpressionParameterPart(partKey, parameters));
				}
				categoryModels.Add(new ExpressionParameter.ExpressionParameterCategory(categoryInfo.Name, categoryInfo.Icon, parts));
			}

			return categoryModels
			.Select(category => new ExpressionParameterCategoryViewModel(resources, globalBus, category, engine))
			.ToArray();
		}

		SkinnedMeshRenderer GetFaceSMR()
		{
			// Any missing link (bus, model origin, child named Face, or renderer) yields null,
			// which callers treat as nothing to preview.
			return globalBus?.ModelOrigin?.Find("Face")?.GetComponent<SkinnedMeshRenderer>();
		}

		void ResetExpression()
		{
			var faceSMR = GetFaceSMR();
			if (faceSMR == null)
			{
				return;
			}

			// Clearing every blend shape first means only one expression shows at a time.
			for (var i = 0; i < faceSMR.sharedMesh.blendShapeCount; ++i)
			{
				faceSMR.SetBlendShapeWeight(i, 0f);
			}
		}

		void UpdateExpression()
		{
			var faceSMR = GetFaceSMR();
			if (faceSMR == null)
			{
				return;
			}

			if (!IsExpression)
			{
				return;
			}

			ResetExpression();
			var selectedParameterCategory = SelectedExpressionParameterCategory?.SynthesizedCompatKey;
			if (selectedParameterCategory == null)
			{
				return;
			}
			// The selected category's key maps to the name of the blend shape that previews it.
			var selectedPhysicalKey = MilaBex.Studio.ExpressionParameter.Base.FaceExpressionInfo.CategoryPhysicalKey[selectedParameterCategory];

			var index = faceSMR.sharedMesh.GetBlendShapeIndex(selectedPhysicalKey);
			// A negative index means the mesh lacks that shape, so the face stays at all zero
			// weights.
			if (index < 0)
			{
				return;
			}
			faceSMR.SetBlendShapeWeight(index, 100f);
		}

		internal override void OnEnterFeature()
		{
			UpdateExpression();
		}

		internal override void OnLeaveFeature()
		{
		}

		public void OnHistoryStatusUpdated()
		{
			OnPropertyChanged(nameof(CanEnterTextureEditor));
			OnPropertyChanged(nameof(CanBakeColorToTexture));
			OnPropertyChanged(nameof(IsRightPanelActive));
		}

		private bool HasCategorySelectedItem()
		{
			ViewModel parent = this;
			if (parent.IsExpression)
			{
				return true;
			}
			var category = parent.PresetsSelector.SelectedPresetCategory;
			if (category == null)
			{
				return false;
			}
			// These two group types keep the panel active even when no group of that type exists.
			if (
				category.TransferableGroupType == "TransferableGroupType.N00.Level1.NoseLighting" ||
				category.TransferableGroupType == "TransferableGroupType.N00.Level1.MouthLine")
			{
				return true;
			}
			if (!category.IsRemovable)
			{
				return true;
			}

			// Otherwise the panel shows only when the engine returns a non-empty group ID for this
			// type.
			return !string.IsNullOrEmpty(_engine.Context.GetTransferableGroupIdOfType(category.TransferableGroupType));
		}

		/// <summary>
		/// Adding or removing groups can change the last check in HasCategorySelectedItem, so only
		/// IsRightPanelActive is re-raised.
		/// </summary>
		public void OnTransferableGroupListUpdated()
		{
			OnPropertyChanged(nameof(IsRightPanelActive));
		}
	}
}
