/*
 * Binds one boolean parameter of a transferable group to a checkbox whose Value is the inverse of
 * the stored flag. Reads and writes go straight to the engine, and the base class calls
 * FilteredValue for both. The instance listens for transferable content updates and raises Value
 * on each one, unregistering once its parameter is no longer valid.
 */
using MilaBex.UI;
using MilaBex.Studio.Engine;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Editing;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public sealed class CommonBoolViewModel : BoolViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly string _transferableGroupId;
        private readonly IBoolPath _elementKey;
        private readonly string _translationKey;
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        /// <summary>
        /// The stored flag is inverted both ways: a stored true shows as unchecked, and checking
        /// the box stores false.
        /// </summary>
        protected override bool FilteredValue
        {
            get => !engine.Context.ExecuteSyncQuery(new GetBoolParameterQuery(_transferableGroupId, _elementKey));
            // Writes a single key/value pair through SetBoolParameterCommand, with false passed as
            // the command's last argument.
            set => engine.Context.ExecuteSyncCommand(new SetBoolParameterCommand(
                _transferableGroupId,
                new[] {
                    new System.Collections.Generic.KeyValuePair<IBoolPath, bool>(_elementKey, !value)
                },
                false
            ));
        }

        public override bool IsValid => engine.Context.ExecuteSyncQuery(new GetIsParameterValidQuery(_transferableGroupId, _elementKey));

        public CommonBoolViewModel(BindableResources resources, Engine.Model engine, string transferableGroupId, IBoolPath elementKey, string translationKey)
            : base(resources, engine)
        {
            _transferableGroupId = transferableGroupId;
            _elementKey = elementKey;
            _translationKey = translationKey;

            engine.AddTransferableContentUpdatedEventListener(this);
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            if (!IsValid)
            {
                engine.RemoveTransferableContentUpdatedEventListener(this);
                return;
            }

            // The name is passed as a string because Value is declared in BoolViewModelBase.
            OnPropertyChanged("Value");
        }
    }
}
