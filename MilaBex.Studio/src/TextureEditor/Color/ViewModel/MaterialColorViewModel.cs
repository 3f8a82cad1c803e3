/*
 * Binds one color parameter of a shared hair material to the color base class. Color is read with
 * GetMaterialColorQuery and written with SetMaterialColorCommand. The optional checkbox maps to
 * the parameter's disabled state, with the stored value inverted. The instance listens for base
 * content updates, not transferable updates, and refreshes Color and IsChecked on each one.
 */
using MilaBex.UI;
using MilaBex.UI.Util;
using MilaBex.Studio.Engine;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public sealed class MaterialColorViewModel : ColorViewModelBase, IBaseContentUpdatedEventListener
    {
        private readonly SharedHairMaterialPath _path;
        private readonly string _parameterKey;
        /// <summary>
        /// Only compared with null here: null hides the checkbox, while any other value enables it.
        /// The disabled state itself is stored under _parameterKey.
        /// </summary>
        private readonly string _disableValueId;
        private readonly string _translationKey;
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        protected override UnityEngine.Color FilteredColor
        {
            get => engine.Context.ExecuteSyncQuery(new GetMaterialColorQuery(_path, _parameterKey));
            set => engine.Context.ExecuteSyncCommand(new SetMaterialColorCommand(_path, _parameterKey, value));
        }

        public override bool IsCheckEnabled => _disableValueId != null;

        protected override bool FilteredIsChecked
        {
            // With no disable id this always reads false. Otherwise IsChecked is true when the
            // material parameter is not disabled.
            get => _disableValueId != null && !engine.Context.ExecuteSyncQuery(new GetMaterialColorDisabledQuery(_path, _parameterKey));
            set
            {
                if (_disableValueId != null)
                {
                    // Checking the box stores disabled = false. Without a disable id the write is
                    // ignored.
                    engine.Context.ExecuteSyncCommand(new SetMaterialColorDisabledCommand(_path, _parameterKey, !value));
                }
            }
        }

        /// <summary>
        /// Always true here, so OnBaseContentUpdated never takes its unregister branch and raises
        /// both notifications on every base content update.
        /// </summary>
        public override bool IsValid => true;

        public MaterialColorViewModel(BindableResources resources, Engine.Model engine, SharedHairMaterialPath path, string parameterKey, string disableValueId, string translationKey, ColorPaletteViewModel colorPaletteViewModel)
            : base(resources, engine, colorPaletteViewModel)
        {
            _path = path;
            _parameterKey = parameterKey;
            _disableValueId = disableValueId;
            _translationKey = translationKey;

            engine.AddBaseContentUpdatedEventListener(this);
        }

        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            if (!IsValid)
            {
                engine.RemoveBaseContentUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(nameof(Color));
            OnPropertyChanged(nameof(IsChecked));
        }
    }
}
