/*
 * Binds one color parameter of a transferable group, with an optional enable checkbox, to the
 * color base class. Color reads and writes go directly to the engine. The checkbox is backed by a
 * separate disable-flag parameter whose stored value is the inverse of IsChecked. The instance
 * listens for transferable content updates and refreshes both properties on each one. It
 * unregisters once the color parameter is no longer valid.
 */
using MilaBex.UI;
using MilaBex.Studio.Engine;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public sealed class CommonColorViewModel : ColorViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly string _transferableGroupId;
        private readonly IColorPath _elementKey;
        /// <summary>
        /// May be null; null means the color has no enable checkbox.
        /// </summary>
        private readonly IBoolPath _disableFlagElementKey;
        private readonly string _translationKey;
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        protected override UnityEngine.Color FilteredColor
        {
            get => engine.Context.ExecuteSyncQuery(new GetColorParameterQuery(_transferableGroupId, _elementKey));
            set => engine.Context.ExecuteSyncCommand(new SetColorParameterCommand(
                _transferableGroupId,
                new[] {
                    new System.Collections.Generic.KeyValuePair<IColorPath, UnityEngine.Color>(_elementKey, value)
                },
                false
            ));
        }

        /// <summary>
        /// The checkbox is shown only when a disable-flag path was supplied.
        /// </summary>
        public override bool IsCheckEnabled => _disableFlagElementKey != null;

        protected override bool FilteredIsChecked
        {
            // Without a disable flag this always reads false. With one, IsChecked is true when the
            // stored disable flag is false.
            get => _disableFlagElementKey != null && !engine.Context.ExecuteSyncQuery(new GetBoolParameterQuery(_transferableGroupId, _disableFlagElementKey));
            set
            {
                // With no disable flag the write is silently ignored, so IsChecked stays false.
                if (_disableFlagElementKey != null)
                {
                    engine.Context.ExecuteSyncCommand(new SetBoolParameterCommand(
                        _transferableGroupId,
                        new[] {
                            new System.Collections.Generic.KeyValuePair<IBoolPath, bool>(_disableFlagElementKey, !value)
                        },
                        false
                    ));
                }
            }
        }

        /// <summary>
        /// Validity depends only on the color path; the disable flag path is not checked.
        /// </summary>
        public override bool IsValid => engine.Context.ExecuteSyncQuery(new GetIsParameterValidQuery(_transferableGroupId, _elementKey));

        public CommonColorViewModel(BindableResources resources, Engine.Model engine, string transferableGroupId, IColorPath elementKey, IBoolPath disableFlagElementKey, string translationKey, ColorPaletteViewModel colorPaletteViewModel)
            : base(resources, engine, colorPaletteViewModel)
        {
            _transferableGroupId = transferableGroupId;
            _elementKey = elementKey;
            _disableFlagElementKey = disableFlagElementKey;
            _translationKey = translationKey;

            engine.AddTransferableContentUpdatedEventListener(this);
        }

        /// <summary>
        /// Any content update of any transferable triggers a refresh; the arguments are not
        /// inspected.
        /// </summary>
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!IsValid)
            {
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(nameof(Color));
            OnPropertyChanged(nameof(IsChecked));
        }
    }
}
