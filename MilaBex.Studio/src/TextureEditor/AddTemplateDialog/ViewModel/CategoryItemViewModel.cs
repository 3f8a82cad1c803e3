/*
 * Model for one category in the dialog. It holds the category's display name, type key and presets
 * laid out in rows, plus a selection flag whose changes are reported to a listener that keeps only
 * one category selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MilaBex.UI;

namespace MilaBex.Studio.TextureEditor.AddTemplateDialog.ViewModel
{
    public sealed class CategoryItemViewModel : ViewModelBase
    {
        private bool _isSelected;
        private const int NumCols = 4;
        private readonly PresetViewModel[] _presets;
        private readonly ICategoryItemSelectStateListener _selectStateListener;

        public string TranslatedDisplayName { get; }
        public string TransferableGroupType { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Returning on an unchanged value keeps the listener from being called again when
                // it clears the other items, which stops the change from recursing.
                if (value == _isSelected) return;
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
                _selectStateListener.OnSelectStateChanged(this);
            }
        }

        public IReadOnlyCollection<IReadOnlyCollection<PresetViewModel>> PresetRows
        {
            get
            {
                // Index divided by NumCols picks the row, so ten presets give rows of 4, 4 and 2,
                // and no presets give no rows. The arrays are rebuilt on each read.
                return _presets
                    .Select((x, i) => (Preset: x, Index: i))
                    .GroupBy(pair => pair.Index / NumCols)
                    .Select(group => group.Select(pair => pair.Preset).ToArray())
                    .ToArray();
            }
        }

        public CategoryItemViewModel(BindableResources resources, string translatedDisplayName,
            string transferableGroupType, IEnumerable<PresetViewModel> presets, ICategoryItemSelectStateListener selectStateListener) : base(resources)
        {
            TranslatedDisplayName = translatedDisplayName;
            TransferableGroupType = transferableGroupType;
            _isSelected = false;
            _presets = presets.ToArray();
            _selectStateListener = selectStateListener;
        }
    }
}
