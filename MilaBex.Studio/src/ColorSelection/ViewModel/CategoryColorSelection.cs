/*
 * Category-level view model that wraps each model ColorSelection in a child view model sharing
 * this engine and palette, and builds grouped color editors on request. Children call back into
 * GetColorGroupEditorToEdit; when the model is not grouped it returns null, so the sub-selection
 * falls back to a single-color editor. It registers as a history listener so bindings re-read
 * which selections are available after history updates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class CategoryColorSelection
        : ViewModelBase
        , IHistoryStatusUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly Model.CategoryColorSelection _model;
        private readonly global::MilaBex.Studio.ColorSelection.ViewModel.ColorSelection[] _colorSelections;
        public ColorPaletteViewModel ColorPalette;

        public IReadOnlyCollection<global::MilaBex.Studio.ColorSelection.ViewModel.ColorSelection> ColorSelections => _colorSelections;

        /// <summary>
        /// Filtered afresh into a new array on every read, so it reflects each selection's current
        /// IsAvailable.
        /// </summary>
        public IReadOnlyCollection<global::MilaBex.Studio.ColorSelection.ViewModel.ColorSelection> AvailableColorSelections
            => _colorSelections.Where(colorSelection => colorSelection.IsAvailable).ToArray();

        public CategoryColorSelection(BindableResources resources, Engine.Model engine, Model.CategoryColorSelection model, ColorPaletteViewModel colorPalette)
            : base(resources)
        {
            _engine = engine;
            _model = model;
            ColorPalette = colorPalette;
            _colorSelections = model.ColorSelections.Select(m => new global::MilaBex.Studio.ColorSelection.ViewModel.ColorSelection(this, engine, m, ColorPalette)).ToArray();

            _engine.AddHistoryStatusUpdatedEventListener(this);
        }

        public void OnHistoryStatusUpdated()
        {
            // Only raises the notification; the getter does the filtering when bindings re-read
            // it.
            OnPropertyChanged(nameof(AvailableColorSelections));
        }

        public ColorGroupEditor GetColorGroupEditorToEdit(global::MilaBex.Studio.ColorSelection.ViewModel.ColorSelection caller)
        {
            if (!_model.IsGrouped) { return null; }

            // One ColorItem per grouped sub-selection, each registering its own engine listener
            // that the group removes on confirm or dismiss. The active index is the caller's
            // position in _colorSelections; a caller not in the array gives -1, and ColorGroup
            // then starts on its first item.
            var colorGroup = new ColorGroup(Resources, _model.TranslationKey, _model.GroupedSubColorSelections.Select(subColorSelection => new ColorItem(Resources, _engine, subColorSelection.TranslationKey, subColorSelection.Accessor)),
                confirmHandler: () =>
                {
                    // Both handlers flush pending history with the same argument, so confirm and
                    // dismiss end the edit the same way here.
                    _engine.Context.FlushPendingHistory(false);
                },
                dismissHandler: () =>
                {
                    _engine.Context.FlushPendingHistory(false);
                },
                Array.IndexOf(_colorSelections, caller));
            // true shows the title bar, unlike the single-color editor built by SubColorSelection.
            return new ColorGroupEditor(Resources, true, colorGroup, ColorPalette);
        }
    }
}
