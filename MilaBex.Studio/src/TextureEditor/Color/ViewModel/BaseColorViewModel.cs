/*
 * Edits one base colour through synchronous engine queries and commands. An optional base bool
 * drives the check box, with its value inverted. At construction the view model registers for base
 * content updates, and on each update it raises change notifications for Color and IsChecked. Once
 * the colour or its flag stops being valid, it unregisters instead.
 */
using MilaBex.UI;
using MilaBex.Studio.Engine;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    /// <summary>
    /// Colour row backed by a base colour; an optional base bool acts as its disable flag.
    /// </summary>
    public sealed class BaseColorViewModel : ColorViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly string _colorId;
        private readonly string _disableFlagBoolId;
        private readonly string _translationKey;
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        protected override UnityEngine.Color FilteredColor
        {
            get => engine.Context.ExecuteSyncQuery(new GetBaseColorQuery(_colorId));
            set => engine.Context.ExecuteSyncCommand(new SetBaseColorCommand(_colorId, value));
        }

        /// <summary>
        /// The check box only works when a disable flag id was given. Without one,
        /// FilteredIsChecked always reads false.
        /// </summary>
        public override bool IsCheckEnabled => _disableFlagBoolId != null;

        protected override bool FilteredIsChecked
        {
            // Checked means "not disabled"; the engine stores the disable flag.
            get => _disableFlagBoolId != null && !engine.Context.ExecuteSyncQuery(new GetBaseBoolQuery(_disableFlagBoolId));
            set
            {
                if (_disableFlagBoolId != null)
                {
                    // Stores the inverse, so checking the box writes false to the disable flag.
                    engine.Context.ExecuteSyncCommand(new SetBaseBoolCommand(_disableFlagBoolId, !value));
                }
            }
        }

        /// <summary>
        /// Without a disable flag, only the colour needs to be valid.
        /// </summary>
        public override bool IsValid => engine.Context.ExecuteSyncQuery(new GetIsBaseColorValidQuery(_colorId))
            && (_disableFlagBoolId == null || engine.Context.ExecuteSyncQuery(new GetIsBaseBoolValidQuery(_disableFlagBoolId)));

        public BaseColorViewModel(BindableResources resources, Engine.Model engine, string colorId, string disableFlagBoolId, string translationKey, ColorPaletteViewModel colorPaletteViewModel)
            : base(resources, engine, colorPaletteViewModel)
        {
            _colorId = colorId;
            _disableFlagBoolId = disableFlagBoolId;
            _translationKey = translationKey;

            engine.AddBaseContentUpdatedEventListener(this);
        }

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            if (!IsValid)
            {
                // Once invalid, the listener detaches itself and sends no more notifications, even
                // if the content becomes valid again later.
                engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(nameof(Color));
            OnPropertyChanged(nameof(IsChecked));
        }
    }
}
