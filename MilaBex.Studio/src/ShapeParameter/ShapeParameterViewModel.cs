/*
 * Binds one shape parameter to the UI. Value reads and writes the engine through the parameter
 * model. The view model also listens to engine content updates, so blend shape or bone transform
 * changes made elsewhere refresh the bound Value too.
 */
using CyveZo.Editing;
using MilaBex.UI;
using UnityEngine;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.ShapeParameter
{
    public sealed class ShapeParameterViewModel : ViewModelBase, ITransferableContentUpdatedEventListener
    {
        private readonly IShapeParameter _model;
        private readonly Engine.Model _engine;

        public string TranslatedDisplayName { get; private set; }

        public float MinValue => _model.MinValue;
        public float MaxValue => _model.MaxValue;
        /// <summary>
        /// Never cached: each get asks the engine, so the shown value comes from the engine on
        /// every read.
        /// </summary>
        public float Value
        {
            get => _model.GetValue(_engine);
            set
            {
                // Skips the write and notification when the new value differs only by float
                // rounding, for example when a slider echoes back the value it just read.
                if (Mathf.Approximately(Value, value))
                {
                    return;
                }
                _model.SetValue(_engine, value);
                OnPropertyChanged(nameof(Value));
            }
        }

        internal ShapeParameterViewModel(
            BindableResources resources,
            IShapeParameter model,
            Engine.Model engine) : base(resources)
        {
            _model = model;
            _engine = engine;
            engine.AddTransferableContentUpdatedEventListener(this);
            TranslatedDisplayName = _model.TranslatedDisplayName;
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates of any transferable with these content types trigger a refresh, since the id
            // is not checked; other content types are ignored.
            if (!type.Match(TransferableContentType.BlendShape) &&
                !type.Match(TransferableContentType.BoneTransformParameter))
            {
                return;
            }
            OnPropertyChanged(nameof(Value));
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            _model.UpdateTranslatedDisplayName();
            // Copied from the model after refreshing it, because this property holds its own copy
            // instead of reading through.
            TranslatedDisplayName = _model.TranslatedDisplayName;
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }
    }
}
