/*
 * Maps one signed slider value onto two non-negative model parameters, one for the negative
 * direction and one for the positive, which subclasses store through the abstract members. Writing
 * CombinedValue splits the value so only one side is nonzero. NegativeValue and PositiveValue each
 * replace one side and keep the model's other side, so both sides can end up set. Each setter
 * updates a cached copy, writes to the model only when the model differs, then raises
 * notifications for every derived property. The label comes from MessagesMap by translation key at
 * construction and again on each language change.
 */
using UnityEngine;

namespace MilaBex.UI
{
    /// <summary>
    /// 正のパラメータと負のパラメータを組み合わせて扱うパラメータビューモデルの抽象クラス
    /// </summary>
    public abstract class CombinedParameterViewModel : ViewModelBase
    {
        /// <summary>
        /// 負の値（抽象）
        /// </summary>
        protected abstract float NegativeModelValue { get; }

        /// <summary>
        /// 正の値（抽象）
        /// </summary>
        protected abstract float PositiveModelValue { get; }

        /// <summary>
        /// 最小値（抽象）
        /// </summary>
        public abstract float MinValue { get; }

        /// <summary>
        /// 最大値（抽象）
        /// </summary>
        public abstract float MaxValue { get; }

        /// <summary>
        /// 負の値と正の値をセットする（抽象）
        /// </summary>
        /// <param name="negativeValue">負の値</param>
        /// <param name="positiveValue">正の値</param>
        protected abstract void SetNegativeAndPositiveModelValue(float negativeValue, float positiveValue);

        /// <summary>
        /// UIに表示するラベル
        /// </summary>
        public string Label { get; private set; }

        /// <summary>
        /// 負の値と正の値の両方が設定されているか
        /// </summary>
        public bool IsBothParameterSet
        {
            get
            {
                // Mathf.Approximately absorbs tiny float noise; for example model values 0.2 and
                // 0.6 give true, while 0 and 0.6 give false.
                return !Mathf.Approximately(NegativeModelValue, 0) && !Mathf.Approximately(PositiveModelValue, 0);
            }
        }

        /// <summary>
        /// 結合された値
        /// </summary>
        public float CombinedValue
        {
            get
            {
                // Reads the model rather than the cached fields, so negative 0.2 and positive 0.6
                // show as 0.6 - 0.2 = 0.4.
                return CombineParameter(NegativeModelValue, PositiveModelValue);
            }
            set
            {
                float negativeValue;
                float positiveValue;

                // A nonzero value leaves exactly one side nonzero, so setting CombinedValue clears
                // whichever side the model held before.
                SeparateParameter(value, out negativeValue, out positiveValue);

                // Compares against the cached fields and the model, so a repeated value from the
                // slider raises no change notifications.
                if (!Mathf.Approximately(_negativeValue, negativeValue) || !Mathf.Approximately(_positiveValue, positiveValue)
                    || !Mathf.Approximately(NegativeModelValue, negativeValue)
                    || !Mathf.Approximately(PositiveModelValue, positiveValue))
                {
                    _negativeValue = negativeValue;
                    _positiveValue = positiveValue;

                    if (!Mathf.Approximately(NegativeModelValue, negativeValue)
                        || !Mathf.Approximately(PositiveModelValue, positiveValue))
                    {
                        // Skipped when the model already matches, so a change in the cache alone
                        // does not rewrite the model.
                        SetNegativeAndPositiveModelValue(negativeValue, positiveValue);
                    }

                    OnPropertyUpdated();
                }
            }
        }

        /// <summary>
        /// 負の値
        /// </summary>
        public float NegativeValue
        {
            get
            {
                // Returns the cache, which starts at 0 and changes only through these setters, so
                // it can differ from NegativeModelValue until a setter runs.
                return _negativeValue;
            }
            set
            {
                if (!Mathf.Approximately(_negativeValue, value))
                {
                    _negativeValue = value;

                    if (!Mathf.Approximately(NegativeModelValue, value))
                    {
                        // Passes the model's current positive side unchanged, so only the negative
                        // side is replaced.
                        SetNegativeAndPositiveModelValue(value, PositiveModelValue);
                    }

                    OnPropertyUpdated();
                }
            }
        }

        /// <summary>
        /// 正の値
        /// </summary>
        public float PositiveValue
        {
            get
            {
                return _positiveValue;
            }
            set
            {
                if (!Mathf.Approximately(_positiveValue, value))
                {
                    _positiveValue = value;

                    if (!Mathf.Approximately(PositiveModelValue, value))
                    {
                        // Keeps the model's negative side and replaces only the positive side.
                        SetNegativeAndPositiveModelValue(NegativeModelValue, value);
                    }

                    OnPropertyUpdated();
                }
            }
        }

        /// <summary>
        /// 負の値と正の値を結合する
        /// </summary>
        /// <param name="negativeValue">負の値</param>
        /// <param name="positiveValue">正の値</param>
        /// <returns>結合された値</returns>
        private float CombineParameter(float negativeValue, float positiveValue)
        {
            return positiveValue - negativeValue;
        }

        /// <summary>
        /// 値を負の値と正の値に分離する
        /// </summary>
        /// <param name="value">結合されている値</param>
        /// <param name="negativeValue">負の値</param>
        /// <param name="positiveValue">正の値</param>
        private void SeparateParameter(float value, out float negativeValue, out float positiveValue)
        {
            // Zero takes the else branch and gives negative -0 and positive 0; -0.5 gives negative
            // 0.5 and positive 0, and 0.3 gives 0 and 0.3.
            if (value > 0)
            {
                negativeValue = 0;
                positiveValue = value;
            }
            else
            {
                negativeValue = -value;
                positiveValue = 0;
            }
        }

        public Font LabelFont { get; }
        public Font NumberFont { get; }

        private float _negativeValue;
        private float _positiveValue;
        private string _translationKey;

        /// <summary>
        /// Raises all four names on any change, because each of the three values and the both-set
        /// flag depends on both sides.
        /// </summary>
        protected void OnPropertyUpdated()
        {
            OnPropertyChanged("CombinedValue");
            OnPropertyChanged("NegativeValue");
            OnPropertyChanged("PositiveValue");
            OnPropertyChanged(nameof(IsBothParameterSet));
        }

        protected CombinedParameterViewModel(BindableResources resources, string label, string translateKey)
            : base(resources)
        {
            Label = label;
            LabelFont = resources.BoldFont;
            NumberFont = resources.BoldFont;
            _translationKey = translateKey;

            _translationKey = translateKey;
            // Replaces the label argument assigned above with the translated text for the key.
            Label = MessagesMap.Current[_translationKey];
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            // Re-reads the translation for the stored key after a language switch and notifies
            // bindings so the label text refreshes.
            Label = MessagesMap.Current[_translationKey];
            OnPropertyChanged("Label");
        }
    }
}
