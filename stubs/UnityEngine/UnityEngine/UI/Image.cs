// Stand-in for the Unity engine's Image and RawImage: sprite, texture, fill and sizes kept; quads built, nothing drawn (shared/PLAN.md, stubs/UnityEngine)
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] private float m_FillAmount = 1f, m_PixelsPerUnitMultiplier = 1f;
        [SerializeField] private int m_FillOrigin;
        private Sprite m_OverrideSprite;

        public Sprite sprite { get => m_Sprite; set { if (m_Sprite != value) { m_Sprite = value; SetAllDirty(); } } }
        public Sprite overrideSprite { get => activeSprite; set { if (m_OverrideSprite != value) { m_OverrideSprite = value; SetAllDirty(); } } }
        private Sprite activeSprite => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite;
        public Type type { get => m_Type; set { if (m_Type != value) { m_Type = value; SetVerticesDirty(); } } }
        public float fillAmount { get => m_FillAmount; set { float v = Mathf.Clamp01(value); if (m_FillAmount != v) { m_FillAmount = v; SetVerticesDirty(); } } }
        public float pixelsPerUnit
        {
            get
            {
                float spritePpu = activeSprite != null ? activeSprite.pixelsPerUnit : 100f;
                var c = canvas;
                float refPpu = c != null ? c.referencePixelsPerUnit : 100f;
                return spritePpu / refPpu * m_PixelsPerUnitMultiplier;
            }
        }
        public override Texture mainTexture => activeSprite != null ? activeSprite.texture : m_Material != null && m_Material.mainTexture != null ? m_Material.mainTexture : base.mainTexture;

        private Rect DrawingRect()
        {
            var r = GetPixelAdjustedRect();
            if (!m_PreserveAspect || activeSprite == null || activeSprite.rect.height <= 0f) return r;
            float spriteRatio = activeSprite.rect.width / activeSprite.rect.height, rectRatio = r.width / r.height;
            var p = rectTransform.pivot;
            if (spriteRatio > rectRatio) { float h = r.width / spriteRatio; r.y += (r.height - h) * p.y; r.height = h; }
            else { float w = r.height * spriteRatio; r.x += (r.width - w) * p.x; r.width = w; }
            return r;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            var r = DrawingRect();
            float u0 = 0f, v0 = 0f, u1 = 1f, v1 = 1f;
            if (m_Type == Type.Filled && (m_FillMethod == FillMethod.Horizontal || m_FillMethod == FillMethod.Vertical))
            {
                if (m_FillMethod == FillMethod.Horizontal)
                {
                    float w = r.width * m_FillAmount;
                    if (m_FillOrigin == 1) { r.x = r.xMax - w; u0 = 1f - m_FillAmount; } else u1 = m_FillAmount;
                    r.width = w;
                }
                else
                {
                    float h = r.height * m_FillAmount;
                    if (m_FillOrigin == 1) { r.y = r.yMax - h; v0 = 1f - m_FillAmount; } else v1 = m_FillAmount;
                    r.height = h;
                }
            }
            vh.Clear();
            if (m_Type == Type.Filled && m_FillAmount <= 0f) return;
            Color32 c = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(u0, v0));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(u0, v1));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(u1, v1));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(u1, v0));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0f;
        public virtual float preferredWidth => activeSprite == null ? 0f : activeSprite.rect.width / pixelsPerUnit;
        public virtual float flexibleWidth => -1f;
        public virtual float minHeight => 0f;
        public virtual float preferredHeight => activeSprite == null ? 0f : activeSprite.rect.height / pixelsPerUnit;
        public virtual float flexibleHeight => -1f;
        public virtual int layoutPriority => 0;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => m_Texture; set { if (m_Texture != value) { m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } } }
        public Rect uvRect { get => m_UVRect; set { if (m_UVRect != value) { m_UVRect = value; SetVerticesDirty(); } } }
        public override Texture mainTexture => m_Texture != null ? m_Texture : m_Material != null && m_Material.mainTexture != null ? m_Material.mainTexture : base.mainTexture;

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (mainTexture == null) return;
            var r = GetPixelAdjustedRect();
            var uv = m_UVRect;
            Color32 c = color;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.xMin, uv.yMin));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.xMin, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.xMax, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.xMax, uv.yMin));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }
}
