/*
 * An integer parameter. Value goes through caller delegates under the validator, and the minimum
 * and maximum are kept for the view.
 */
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class IntParameterViewModel : ParameterViewModelBase
    {
        #region Properties

        private readonly System.Func<int> _getter;
        private readonly System.Action<int> _setter;

        /// <summary>
        /// These values are only stored; Value is not clamped to them.
        /// </summary>
        public int MinValue { get; private set; }
        public int MaxValue { get; private set; }

        /// <summary>
        /// 値
        /// </summary>
        public int Value
        {
            // Returns MinValue when the validator fails, so the view shows the lower bound.
            get => validator() ? _getter() : MinValue;

            set
            {
                if (!validator()) return;
                // The comparison is exact. An unchanged value skips the setter, which raises no
                // change itself.
                if (Value == value) return;
                _setter(value);
            }
        }

        #endregion

        #region Constructors

        public IntParameterViewModel(
            BindableResources resources,
            string translationKey,
            System.Func<bool> validator,
            System.Func<int> getter,
            System.Action<int> setter,
            int minValue,
            int maxValue) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _setter = setter;

            MinValue = minValue;
            MaxValue = maxValue;
        }

        #endregion

        #region Updates

        /// <summary>
        /// Bound views read Value again only when this is called.
        /// </summary>
        public override void NotifyUpdated() => OnPropertyChanged(nameof(Value));

        #endregion
    }
}
