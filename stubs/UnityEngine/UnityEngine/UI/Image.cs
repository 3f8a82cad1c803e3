// Stand-in for the Unity engine's Image and RawImage: sprite, texture, fill and sizes kept; quads built, nothing drawn
namespace UnityEngine.UI
{
    /// <summary>
    /// Only one textured quad is ever built. It is the pixel-adjusted rect, narrowed for
    /// preserveAspect and cut only for horizontal or vertical fills. So Sliced and Tiled images and
    /// the three radial fill methods come out as a plain full quad, where Unity builds nine-slice,
    /// tiled or radial meshes.
    /// </summary>
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite _sprite;
        [SerializeField] private Type _type = Type.Simple;
        [SerializeField] private bool _preserveAspect;
        [SerializeField] private FillMethod _fillMethod = FillMethod.Radial360;
        [SerializeField] private float _fillAmount = 1f, _pixelsPerUnitMultiplier = 1f;
        [SerializeField] private int _fillOrigin;
        private Sprite _overrideSprite;

        public Sprite sprite { get => _sprite; set { if (_sprite != value) { _sprite = value; SetAllDirty(); } } }
        public Sprite overrideSprite { get => activeSprite; set { if (_overrideSprite != value) { _overrideSprite = value; SetAllDirty(); } } }
        private Sprite activeSprite => _overrideSprite != null ? _overrideSprite : _sprite;
        public Type type { get => _type; set { if (_type != value) { _type = value; SetVerticesDirty(); } } }
        public float fillAmount { get => _fillAmount; set { float v = Mathf.Clamp01(value); if (_fillAmount != v) { _fillAmount = v; SetVerticesDirty(); } } }
        public float pixelsPerUnit
        {
            get
            {
                float spritePpu = activeSprite != null ? activeSprite.pixelsPerUnit : 100f;
                var c = canvas;
                float refPpu = c != null ? c.referencePixelsPerUnit : 100f;
                // In Unity, pixelsPerUnit is only the ratio of sprite pixels per unit to canvas
                // pixels per unit, and the multiplier is applied separately. Here the multiplier
                // is folded in, so it also changes preferredWidth and preferredHeight.
                return spritePpu / refPpu * _pixelsPerUnitMultiplier;
            }
        }
        public override Texture mainTexture => activeSprite != null ? activeSprite.texture : _material != null && _material.mainTexture != null ? _material.mainTexture : base.mainTexture;

        private Rect DrawingRect()
        {
            var r = GetPixelAdjustedRect();
            if (!_preserveAspect || activeSprite == null || activeSprite.rect.height <= 0f) return r;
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
            if (_type == Type.Filled && (_fillMethod == FillMethod.Horizontal || _fillMethod == FillMethod.Vertical))
            {
                if (_fillMethod == FillMethod.Horizontal)
                {
                    float w = r.width * _fillAmount;
                    if (_fillOrigin == 1) { r.x = r.xMax - w; u0 = 1f - _fillAmount; } else u1 = _fillAmount;
                    r.width = w;
                }
                else
                {
                    float h = r.height * _fillAmount;
                    if (_fillOrigin == 1) { r.y = r.yMax - h; v0 = 1f - _fillAmount; } else v1 = _fillAmount;
                    r.height = h;
                }
            }
            vh.Clear();
            if (_type == Type.Filled && _fillAmount <= 0f) return;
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
        [SerializeField] private Texture _texture;
        [SerializeField] private Rect _uVRect = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get => _texture; set { if (_texture != value) { _texture = value; SetVerticesDirty(); SetMaterialDirty(); } } }
        public Rect uvRect { get => _uVRect; set { if (_uVRect != value) { _uVRect = value; SetVerticesDirty(); } } }
        public override Texture mainTexture => _texture != null ? _texture : _material != null && _material.mainTexture != null ? _material.mainTexture : base.mainTexture;

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (mainTexture == null) return;
            var r = GetPixelAdjustedRect();
            var uv = _uVRect;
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
