/*
 * View model for one color selection in a category: it wraps each model sub-selection in a
 * SubColorSelection sharing the engine and palette, exposes availability from the model, and
 * forwards editor requests to its parent category.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.UI;
using Engine = MilaBex.Studio.Engine;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class ColorSelection
        : ViewModelBase
    {
        private readonly CategoryColorSelection _parent;
        private readonly Engine.Model _engine;
        private readonly Model.ColorSelection _model;
        private readonly SubColorSelection[] _subColorSelections;

        /// <summary>
        /// Evaluated against the engine on each read; the parent's AvailableColorSelections filters
        /// on it.
        /// </summary>
        public bool IsAvailable => _model.GetIsAvailable(_engine);
        public string TranslatedDisplayName { get; private set; }
        public ColorPaletteViewModel ColorPalette { get; set; }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            TranslatedDisplayName = MessagesMap.Current[_model.TranslationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public IReadOnlyCollection<SubColorSelection> SubColorSelections => _subColorSelections;

        public ColorSelection(CategoryColorSelection parent, Engine.Model engine, Model.ColorSelection model, ColorPaletteViewModel colorPalette)
            : base(parent.Resources)
        {
            _parent = parent;
            _engine = engine;
            _model = model;
            ColorPalette = colorPalette;
            _subColorSelections = model.SubColorSelections.Select(s => new SubColorSelection(this, engine, s, colorPalette)).ToArray();
            TranslatedDisplayName = MessagesMap.Current[_model.TranslationKey];
        }

        public ColorGroupEditor GetColorGroupEditorToEdit(SubColorSelection caller)
        {
            // The sub-selection caller is not passed on; the parent gets this selection, whose
            // index picks the group's active item, and returns null when the category is not
            // grouped.
            return _parent.GetColorGroupEditorToEdit(this);
        }
    }
}
