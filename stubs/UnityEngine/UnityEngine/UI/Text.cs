// Stand-in for the Unity engine's UI Text and its text enums: state kept, no glyphs drawn; sizes estimated from the font size
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum HorizontalWrapMode { Wrap, Overflow }
    public enum VerticalWrapMode { Truncate, Overflow }
}

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        private static readonly Regex s_Tags = new Regex("</?(b|i|size(=[^>]*)?|color(=[^>]*)?|material(=[^>]*)?|quad[^>]*)>");
        [SerializeField] private Font _font;
        [SerializeField] protected string _text = string.Empty;
        private int _fontSize = 14, _minSize = 10, _maxSize = 40;
        private FontStyle _fontStyle;
        private TextAnchor _alignment = TextAnchor.UpperLeft;
        private bool _richText = true, _bestFit, _alignByGeometry;
        private HorizontalWrapMode _horizontalOverflow;
        private VerticalWrapMode _verticalOverflow;
        private float _lineSpacing = 1f;

        private void Layout<T>(ref T field, T value) { if (!Equals(field, value)) { field = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public Font font { get => _font; set => Layout(ref _font, value); }
        public virtual string text { get => _text; set => Layout(ref _text, value ?? string.Empty); }
        public int fontSize { get => _fontSize; set => Layout(ref _fontSize, value); }
        public FontStyle fontStyle { get => _fontStyle; set => Layout(ref _fontStyle, value); }
        public TextAnchor alignment { get => _alignment; set => Layout(ref _alignment, value); }
        public bool supportRichText { get => _richText; set => Layout(ref _richText, value); }
        public bool resizeTextForBestFit { get => _bestFit; set => Layout(ref _bestFit, value); }
        public int resizeTextMinSize { get => _minSize; set => Layout(ref _minSize, value); }
        public int resizeTextMaxSize { get => _maxSize; set => Layout(ref _maxSize, value); }
        public bool alignByGeometry { get => _alignByGeometry; set => Layout(ref _alignByGeometry, value); }
        public HorizontalWrapMode horizontalOverflow { get => _horizontalOverflow; set => Layout(ref _horizontalOverflow, value); }
        public VerticalWrapMode verticalOverflow { get => _verticalOverflow; set => Layout(ref _verticalOverflow, value); }
        public float lineSpacing { get => _lineSpacing; set => Layout(ref _lineSpacing, value); }

        // Glyph advances are estimated: half the font size, a full one for wide (CJK) characters.
        private float Advance(char ch) => ch >= 0x1100 && !(ch >= 0xFF61 && ch <= 0xFFDC) ? _fontSize : _fontSize * 0.5f;
        private float LineHeight => _fontSize * 1.15f * _lineSpacing;
        private string Plain => _richText ? s_Tags.Replace(_text, "") : _text;

        private (float width, int lines) Measure(float wrapWidth)
        {
            float widest = 0f, line = 0f;
            int lines = 1;
            foreach (var ch in Plain)
            {
                if (ch == '\n') { widest = Mathf.Max(widest, line); line = 0f; lines++; continue; }
                float a = Advance(ch);
                if (wrapWidth > 0f && line > 0f && line + a > wrapWidth) { widest = Mathf.Max(widest, line); line = 0f; lines++; }
                line += a;
            }
            return (Mathf.Max(widest, line), _text.Length == 0 ? 0 : lines);
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        /// <summary>
        /// The width is the sum of the per-character estimates for the longest line, with no
        /// wrapping, and is never divided by pixelsPerUnit. Unity differs: it measures with the
        /// font's glyph metrics and divides the result by pixelsPerUnit, and preferredHeight does
        /// the same.
        /// </summary>
        public virtual float preferredWidth => Measure(0f).width;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float preferredHeight
        {
            get
            {
                float wrap = _horizontalOverflow == HorizontalWrapMode.Wrap ? GetPixelAdjustedRect().width : 0f;
                return Measure(wrap).lines * LineHeight;
            }
        }
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;

        protected override void OnPopulateMesh(VertexHelper toFill) => toFill.Clear();
    }
}
