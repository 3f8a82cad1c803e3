/*
 * Binds one float parameter of a shared hair material to a slider that carries min and max bounds.
 * Reads and writes go to the engine through the material float query and command. The instance
 * registers for base content updates and raises Value on each one.
 */
using MilaBex.UI;
using MilaBex.Studio.Engine;
using CyveZo.Editing.Query;
using CyveZo.Editing.History.Command;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public sealed class MaterialFloatViewModel : FloatViewModelBase, IParameterViewModel, IBaseContentUpdatedEventListener
    {
        /// <summary>
        /// Holds the same engine passed to the base class; the query, the command and the listener
        /// calls all go through this field.
        /// </summary>
        private readonly Engine.Model _engine;
        private readonly SharedHairMaterialPath _path;
        private readonly string _parameterKey;
        private readonly string _translationKey;
        public override string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        protected override float FilteredValue
        {
            get => _engine.Context.ExecuteSyncQuery(new GetMaterialFloatQuery(_path, _parameterKey));
            set => _engine.Context.ExecuteSyncCommand(new SetMaterialFloatCommand(_path, _parameterKey, value));
        }

        /// <summary>
        /// Never assigned, so it keeps the default false and no checkbox is offered.
        /// </summary>
        public override bool IsCheckEnabled { get; }
        /// <summary>
        /// A plain in-memory flag that is not stored in the engine; the base IsChecked setter reads
        /// and writes only this field.
        /// </summary>
        protected override bool FilteredIsChecked { get; set; }
        public override bool IsValid => true;
        /// <summary>
        /// Bounds are passed in at construction and only exposed; Value writes do not clamp to
        /// them.
        /// </summary>
        public float MinValue { get; }
        public float MaxValue { get; }

        public MaterialFloatViewModel(BindableResources resources, Engine.Model engine, SharedHairMaterialPath path, string parameterKey, float minValue, float maxValue, string translationKey)
            : base(resources, engine)
        {
            _engine = engine;
            _path = path;
            _parameterKey = parameterKey;
            MinValue = minValue;
            MaxValue = maxValue;
            _translationKey = translationKey;
            engine.AddBaseContentUpdatedEventListener(this);
        }

        /// <summary>
        /// IsValid is constant true here, so every base content update raises the Value
        /// notification.
        /// </summary>
        public void OnBaseContentUpdated(CyveZo.Editing.Context context)
        {
            if (!IsValid)
            {
                _engine.AddBaseContentUpdatedEventListener(this);
                return;
            }

            OnPropertyChanged(nameof(Value));
        }
    }
}
