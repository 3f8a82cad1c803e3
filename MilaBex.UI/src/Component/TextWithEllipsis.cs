using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// A text that shows as many characters as fit its rect on one line and ends with an ellipsis
    /// when the whole text does not fit.
    /// </summary>
    public class TextWithEllipsis : Text
    {
        private const string Ellipsis = "…";

        private string _fullText = string.Empty;

        /// <summary>
        /// True while the shown text is cut to the visible count.
        /// </summary>
        public bool LimitByVisibleCount { get; private set; }

        public override string text
        {
            get => _fullText;
            set
            {
                _fullText = value ?? string.Empty;
                Fit();
            }
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();
            Fit();
        }

        private void Fit()
        {
            base.text = _fullText;
            LimitByVisibleCount = false;
            var width = rectTransform != null ? rectTransform.rect.width : 0f;
            if (width <= 0f || preferredWidth <= width)
            {
                return;
            }

            for (var count = _fullText.Length - 1; count >= 0; count--)
            {
                base.text = _fullText.Substring(0, count) + Ellipsis;
                if (preferredWidth <= width)
                {
                    break;
                }
            }

            LimitByVisibleCount = true;
        }
    }
}
