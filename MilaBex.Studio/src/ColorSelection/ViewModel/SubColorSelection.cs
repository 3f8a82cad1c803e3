/*
 * View model for one sub-color that reads and writes its color through the model accessor on the
 * engine and opens an editor for it. Editing first asks the parent chain for a grouped editor and
 * otherwise builds a one-item group with no handlers. It listens for engine content updates to
 * refresh the Color binding.
 */
using UnityEngine;
using CyveZo.Editing;
using MilaBex.UI;
using MilaBex.UI.Util;
using Engine = MilaBex.Studio.Engine;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class SubColorSelection
        : ViewModelBase
        , Engine.ITransferableContentUpdatedEventListener
    {
        private readonly ColorSelection _parent;
        private readonly Engine.Model _engine;
        private readonly Model.SubColorSelection _model;
        public ColorPaletteViewModel ColorPalette { get; set; }
        public string TranslatedDisplayName { get; private set; }
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            TranslatedDisplayName = MessagesMap.Current[_model.TranslationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public Color Color
        {
            get => _model.Accessor.Get(_engine);
            set
            {
                var prevColor = Color;
                // Values within 0.001953125f of the current color, as judged by
                // ColorUtil.Approximately, are dropped, so the accessor is not called for
                // near-identical writes.
                if (ColorUtil.Approximately(prevColor, value, 0.001953125f))
                {
                    return;
                }

                _model.Accessor.Set(_engine, value);
            }
        }

        public SubColorSelection(ColorSelection parent, Engine.Model engine, Model.SubColorSelection model, ColorPaletteViewModel colorPalette)
            : base(parent.Resources)
        {
            _parent = parent;
            _engine = engine;
            _model = model;
            ColorPalette = colorPalette;
            _engine.AddTransferableContentUpdatedEventListener(this);
            TranslatedDisplayName = MessagesMap.Current[_model.TranslationKey];
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!type.Match(TransferableContentType.ColorParameter))
            {
                return;
            }

            OnPropertyChanged(nameof(Color));
        }

        public ColorGroupEditor GetColorGroupEditorToEdit()
        {
            // Null from the parent means the category is not grouped, so the single-color editor
            // is used.
            return _parent.GetColorGroupEditorToEdit(this) ?? GetSingleColorGroupEditorToEdit();
        }

        private ColorGroupEditor GetSingleColorGroupEditorToEdit()
        {
            // Index 0 makes the only item active; with null handlers, confirm and dismiss just
            // unregister that item's listener.
            var colorGroup = new ColorGroup(Resources, _model.TranslationKey, new ColorItem[] { new ColorItem(Resources, _engine, _model.TranslationKey, _model.Accessor) },
                null, null, 0);
            // false hides the title bar, and the single item makes the view's ShowTabs false.
            return new ColorGroupEditor(Resources, false, colorGroup, ColorPalette);
        }
    }
}
