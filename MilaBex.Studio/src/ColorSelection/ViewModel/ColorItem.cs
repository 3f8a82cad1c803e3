/*
 * View model for one editable color reached through an IColorAccessor on the engine, with a
 * translated name. Reading Color always asks the accessor, so no value is cached here; the engine
 * content listener only raises change notifications for color parameter updates. ColorGroup calls
 * RemoveEventListener when its edit ends.
 */
using UnityEngine;
using CyveZo.Editing;
using MilaBex.UI;
using Engine = MilaBex.Studio.Engine;

namespace MilaBex.Studio.ColorSelection.ViewModel
{
    public sealed class ColorItem
        : ViewModelBase
        , Engine.ITransferableContentUpdatedEventListener
    {
        private readonly Engine.Model _engine;
        private readonly string _translationKey;
        private readonly Model.IColorAccessor _colorAccessor;

        public string TranslatedDisplayName { get; private set; }
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            TranslatedDisplayName = MessagesMap.Current[_translationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public Color Color
        {
            get => _colorAccessor.Get(_engine);
            // Exact comparison: writes are skipped only when the new color equals the current one,
            // so any difference reaches the accessor, unlike the tolerance check in
            // SubColorSelection.
            set { if (value != Color) _colorAccessor.Set(_engine, value); }
        }

        public ColorItem(BindableResources resources, Engine.Model engine, string translationKey, Model.IColorAccessor colorAccessor)
            : base(resources)
        {
            _engine = engine;
            _translationKey = translationKey;
            _colorAccessor = colorAccessor;

            // Registered listener so the colour binding refreshes when engine content changes
            // underneath; the group removes it when its editor closes.
            _engine.AddTransferableContentUpdatedEventListener(this);
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Other content types are ignored; every color parameter update, whatever its
            // transferableId, refreshes this item's binding.
            if (!type.Match(TransferableContentType.ColorParameter))
            {
                return;
            }

            OnPropertyChanged(nameof(Color));
        }

        public void RemoveEventListener()
        {
            _engine.RemoveTransferableContentUpdatedEventListener(this);
        }
    }
}
