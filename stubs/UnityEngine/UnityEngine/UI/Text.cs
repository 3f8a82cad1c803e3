// Stand-in for the Unity engine's UI Text and its text enums: state kept, no glyphs drawn; sizes estimated from the font size (shared/PLAN.md, stubs/UnityEngine)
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
        [SerializeField] private Font m_Font;
        [SerializeField] protected string m_Text = string.Empty;
        private int m_FontSize = 14, m_MinSize = 10, m_MaxSize = 40;
        private FontStyle m_FontStyle;
        private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        private bool m_RichText = true, m_BestFit, m_AlignByGeometry;
        private HorizontalWrapMode m_HorizontalOverflow;
        private VerticalWrapMode m_VerticalOverflow;
        private float m_LineSpacing = 1f;

        private void Layout<T>(ref T field, T value) { if (!Equals(field, value)) { field = value; SetVerticesDirty(); SetLayoutDirty(); } }
        public Font font { get => m_Font; set => Layout(ref m_Font, value); }
        public virtual string text { get => m_Text; set => Layout(ref m_Text, value ?? string.Empty); }
        public int fontSize { get => m_FontSize; set => Layout(ref m_FontSize, value); }
        public FontStyle fontStyle { get => m_FontStyle; set => Layout(ref m_FontStyle, value); }
        public TextAnchor alignment { get => m_Alignment; set => Layout(ref m_Alignment, value); }
        public bool supportRichText { get => m_RichText; set => Layout(ref m_RichText, value); }
        public bool resizeTextForBestFit { get => m_BestFit; set => Layout(ref m_BestFit, value); }
        public int resizeTextMinSize { get => m_MinSize; set => Layout(ref m_MinSize, value); }
        public int resizeTextMaxSize { get => m_MaxSize; set => Layout(ref m_MaxSize, value); }
        public bool alignByGeometry { get => m_AlignByGeometry; set => Layout(ref m_AlignByGeometry, value); }
        public HorizontalWrapMode horizontalOverflow { get => m_HorizontalOverflow; set => Layout(ref m_HorizontalOverflow, value); }
        public VerticalWrapMode verticalOverflow { get => m_VerticalOverflow; set => Layout(ref m_VerticalOverflow, value); }
        public float lineSpacing { get => m_LineSpacing; set => Layout(ref m_LineSpacing, value); }

        // Glyph advances are estimated: half the font size, a full one for wide (CJK) characters.
        private float Advance(char ch) => ch >= 0x1100 && !(ch >= 0xFF61 && ch <= 0xFFDC) ? m_FontSize : m_FontSize * 0.5f;
        private float LineHeight => m_FontSize * 1.15f * m_LineSpacing;
        private string Plain => m_RichText ? s_Tags.Replace(m_Text, "") : m_Text;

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
            return (Mathf.Max(widest, line), m_Text.Length == 0 ? 0 : lines);
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        public virtual float preferredWidth => Measure(0f).width;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float preferredHeight
        {
            get
            {
                float wrap = m_HorizontalOverflow == HorizontalWrapMode.Wrap ? GetPixelAdjustedRect().width : 0f;
                return Measure(wrap).lines * LineHeight;
            }
        }
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;

        protected override void OnPopulateMesh(VertexHelper toFill) => toFill.Clear();
    }
}
