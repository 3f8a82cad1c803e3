/*
 * Presents one preset in a category list, with display properties read straight from its
 * PresetModel. Turning IsSelected on applies the preset through the PresetSelectAction delegate.
 * The delegate gets the category's conflicts, fallbacks, saving switches and current color
 * overwrites. UpdateIsSelected sets the flag from the editing context without applying anything,
 * so the flag follows the context's active groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Editing;
using MilaBex.Studio.ColorSelection.Model;
using MilaBex.Studio.Saving;
using MilaBex.Studio.Thumbnail;
using MilaBex.UI;
using MilaBex.UI.TextureSource;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class PresetOptionViewModel : ViewModelBase, IOptionViewModel
	{
		private readonly IPresetsSelectorViewModel _presetsSelectorViewModel;

		private readonly PresetModel _model;
		private readonly string _transferableGroupType;
		public string[] _conflictingTransferableTypes;
		public PresetCategoryModel.Fallback[] _fallbacks;
		private readonly Context _context;
		private readonly bool _preserveBoneTransformParameter;
		private readonly bool _preserveColor;
		/// <summary>
		/// Copied from the category at construction; GetColorOverwrites reads it on every
		/// selection.
		/// </summary>
		private readonly KeyValuePair<IColorPath, TransferableGroupTypeAndKey>[] _colorOverwriteHints;
		private readonly PresetSelectAction _presetSelectAction;
		private readonly CustomItemRegistry _customItemRegistry;
		private readonly IThumbnailProvider _thumbnailProvider;
		private RectTransform _rectTransform;
		private bool _isSelected;

		public RectTransform RectTransform
		{
			get { return _rectTransform; }
			set
			{
				_rectTransform = value;
				OnPropertyChanged(nameof(RectTransform));
			}
		}

		public object Model => _model;

		public PresetOptionViewModel(
			IPresetsSelectorViewModel presetsSelectorViewModel,
			PresetModel model,
			string transferableGroupType,
			IEnumerable<string> conflictingTransferableTypes,
			IEnumerable<PresetCategoryModel.Fallback> fallbacks,
			Context context,
			bool preserveBoneTransformParameter,
			bool preserveColor,
			IEnumerable<KeyValuePair<IColorPath, TransferableGroupTypeAndKey>> colorOverwriteHints,
			PresetSelectAction presetSelectAction,
			CustomItemRegistry customItemRegistry,
			IThumbnailProvider thumbnailProvider
		) : base(presetsSelectorViewModel.Resources)
		{
			_presetsSelectorViewModel = presetsSelectorViewModel;
			_model = model;
			_transferableGroupType = transferableGroupType;
			_conflictingTransferableTypes = conflictingTransferableTypes.ToArray();
			_fallbacks = fallbacks.ToArray();
			_context = context;
			_preserveBoneTransformParameter = preserveBoneTransformParameter;
			_preserveColor = preserveColor;
			_colorOverwriteHints = colorOverwriteHints.ToArray();
			_presetSelectAction = presetSelectAction;
			_customItemRegistry = customItemRegistry;
			_thumbnailProvider = thumbnailProvider;
		}

		public ITextureSource Preview
		{
			get => _model.preview;
		}

		public bool IsOwned => _model.isOwned;
		/// <summary>
		/// Special item priced at zero; IsNotSpecialZeroCoinItem is its negation.
		/// </summary>
		public bool IsSpecialZeroCoinItem => _model.isSpecial && _model.priceInCoin == 0;
		public bool IsNotSpecialZeroCoinItem => !IsSpecialZeroCoinItem;
		public bool IsNewItem => _model.isNewItem;
		public bool IsPriceVisible => !IsOwned;

		public bool IsZeroCoinItemNotOwned => !IsOwned && _model.priceInCoin == 0;

		public int PriceInCoin => _model.priceInCoin;

		public string SpecialItemPriceInCoin
		{
			get
			{
				if (_model.priceInCoin != 0)
				{
					// Formats with a group separator; 1500 gives "1,500" under a culture that uses
					// commas, and zero gives the localized free text instead.
					return $"{_model.priceInCoin:#,0}";
				}

				return Messages.Common.Free;
			}
		}

		public bool IsSelected
		{
			get => _isSelected;

			set
			{
				// Acts only on a false-to-true change while neither the context nor the selector
				// is loading. Any other assignment leaves _isSelected untouched but still raises
				// the notification, so a bound toggle that tried to change it is reset to the
				// stored value.
				if (!_isSelected &&
				    value &&
				    !_context.IsModifyingEditingModel &&
				    !_presetsSelectorViewModel.IsLoading)
				{
					// Set before the action runs; the next UpdateIsSelected pass replaces it with
					// the context's state.
					_isSelected = value;

					// Custom items of this group type are stashed before the preset select action
					// is invoked.
					CustomItemSaveUtil.StashCustomItemsByType(_customItemRegistry, _context, VRoidCustomItemFileMetaData.CreateWithVRoidFileMetaData(_presetsSelectorViewModel.Engine.VRoidFileMetaData), _transferableGroupType, _thumbnailProvider);
					// The conflicting types are passed as the types to remove. Success is a no-op
					// and errors are only logged.
					_presetSelectAction.Invoke(_model.transferableGroupId, _conflictingTransferableTypes,
						_fallbacks.Select(fallback => new KeyValuePair<string, string>(fallback.transferableGroupType, fallback.transferableGroupId)),
						_preserveBoneTransformParameter, _preserveColor, GetColorOverwrites(), () => { }, e =>
						{
							Debug.LogException(e);
						});
				}

				OnPropertyChanged(nameof(IsSelected));
			}
		}

		public string TransferableGroupId => _model.transferableGroupId;

		/// <summary>
		/// プリセットのTransferableGroupInfo更新時に呼び出す
		/// </summary>
		public void UpdateIsSelected(IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups, IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
			// Selected only if this preset's group id is active, that group has an original
			// resource name, and IsWearingTemporaryCustomItem reports false for the group's type.
			// For example, an active id whose info lacks an original resource name leaves the
			// preset unselected.
			_isSelected = activeTransferableGroups.TryGetValue(_model.transferableGroupId, out var transferableGroupInfo) && transferableGroupInfo.HasOriginalResourceName
			              && !TemporaryCustomItemUtil.IsWearingTemporaryCustomItem(_customItemRegistry, _context, transferableGroupInfo.Type);
			OnPropertyChanged(nameof(IsSelected));
		}

		private void PreviewLoaded(Texture texture)
		{
			OnPropertyChanged(nameof(Preview));
		}

		public void PrepareResources()
		{
		}

		public void DiscardResources()
		{
		}

		/// <summary>
		/// Builds path-to-color pairs from the hints. For each hint it finds the current group id
		/// of the hinted type and reads the color at the hinted key. Hints whose color cannot be
		/// read are skipped, so the result may be shorter than the hints or empty.
		/// </summary>
		private List<KeyValuePair<IColorPath, Color>> GetColorOverwrites()
		{
			List<KeyValuePair<IColorPath, Color>> colorOverwrites = new List<KeyValuePair<IColorPath, Color>>();
			foreach (KeyValuePair<IColorPath, TransferableGroupTypeAndKey> colorOverwrite in _colorOverwriteHints)
			{
				string transferableGroupId = _context.GetTransferableGroupIdOfType(colorOverwrite.Value.TransferableGroupType);
				if (_context.TryGetColorParameter(transferableGroupId, new ColorPath(colorOverwrite.Value.Key), out Color color))
				{
					colorOverwrites.Add(new KeyValuePair<IColorPath, Color>(colorOverwrite.Key, color));
				}
			}

			return colorOverwrites;
		}

		/// <summary>
		/// Receives the group id to apply, the types to remove, fallback type-to-id pairs, the two
		/// saving switches and the color overwrites, and reports through the success and error
		/// callbacks.
		/// </summary>
		public delegate void PresetSelectAction(string transferableGroupId, IEnumerable<string> removingTransferableTypes, IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds, bool preserveBoneTransformParameter, bool preserveColor, IEnumerable<KeyValuePair<IColorPath, Color>> colorOverwrites, Action onSuccess, Action<Exception> onError);

		public delegate void PresetSelectedEventHandler(PresetModel model);
	}
}
