/*
 * A float parameter. Value reads and writes through caller delegates when the validator allows it,
 * and the bounds and decimal-digit count are kept for the view.
 */
using MilaBex.UI;
using UnityEngine;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class FloatParameterViewModel : ParameterViewModelBase
    {
        #region Properties

        private readonly System.Func<float> _getter;
        private readonly System.Action<float> _setter;

        /// <summary>
        /// These values are only stored; the Value setter does not clamp to them.
        /// </summary>
        public float MinValue { get; private set; }
        public float MaxValue { get; private set; }
        public int NumberDecimalDigits { get; private set; }

        /// <summary>
        /// 値
        /// </summary>
        public float Value
        {
            // Falls back to MinValue when the validator fails.
            get => validator() ? _getter() : MinValue;

            set
            {
                if (!validator()) return;
                // Mathf.Approximately treats nearly equal floats as equal, so a tiny difference,
                // such as one left by rounding, never reaches the setter.
                if (Mathf.Approximately(Value, value)) return;
                _setter(value);
            }
        }

        #endregion

        #region Constructors

        public FloatParameterViewModel(
            BindableResources resources,
            string translationKey,
            System.Func<bool> validator,
            System.Func<float> getter,
            System.Action<float> setter,
            float minValue,
            float maxValue,
            int numberDecimalDigits) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _setter = setter;

            MinValue = minValue;
            MaxValue = maxValue;
            NumberDecimalDigits = numberDecimalDigits;
        }

        #endregion

        #region Updates

        /// <summary>
        /// The setter raises no change itself, so bound views learn that Value changed only through
        /// this call.
        /// </summary>
        public override void NotifyUpdated() => OnPropertyChanged(nameof(Value));

        #endregion
    }
}
