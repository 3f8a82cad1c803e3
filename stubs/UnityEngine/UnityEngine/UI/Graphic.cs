// Stand-in for the Unity engine's Graphic, MaskableGraphic and CanvasUpdateRegistry: meshes are built into the CanvasRenderer, nothing is drawn
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        Transform transform { get; }
        void Rebuild(CanvasUpdate executing);
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }
    public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
    public interface IMaskable { }

    public class CanvasUpdateRegistry
    {
        private static readonly List<ICanvasElement> s_Layout = new List<ICanvasElement>(), s_Graphic = new List<ICanvasElement>();
        private static bool s_Hooked, s_RebuildingLayout, s_RebuildingGraphics;

        private static void Hook()
        {
            if (s_Hooked) return;
            s_Hooked = true;
            Canvas.willRenderCanvases += PerformUpdate;
        }

        public static bool IsRebuildingLayout() => s_RebuildingLayout;
        public static bool TryRegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            Hook();
            if (s_RebuildingLayout || element == null || s_Layout.Contains(element)) return false;
            s_Layout.Add(element);
            return true;
        }
        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) => TryRegisterCanvasElementForGraphicRebuild(element);
        public static bool TryRegisterCanvasElementForGraphicRebuild(ICanvasElement element)
        {
            Hook();
            if (s_RebuildingGraphics || element == null || s_Graphic.Contains(element)) return false;
            s_Graphic.Add(element);
            return true;
        }
        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element) { s_Layout.Remove(element); s_Graphic.Remove(element); }

        private static int Depth(ICanvasElement e) { int d = 0; for (var t = e.transform; t != null; t = t.parent) d++; return d; }
        private static bool Alive(ICanvasElement e) => e != null && !e.IsDestroyed() && !(e is Object o && o == null);

        private static void PerformUpdate()
        {
            s_RebuildingLayout = true;
            var layout = s_Layout.FindAll(Alive);
            s_Layout.Clear();
            layout.Sort((a, b) => Depth(a).CompareTo(Depth(b)));
            for (int u = 0; u <= (int)CanvasUpdate.PostLayout; u++)
                foreach (var e in layout)
                {
                    try { e.Rebuild((CanvasUpdate)u); }
                    catch (System.Exception ex) { Debug.LogException(ex, e as Object); }
                }
            foreach (var e in layout) e.LayoutComplete();
            s_RebuildingLayout = false;

            // Unity runs a clipping pass for masks between the layout and graphic rebuilds; this
            // stub goes straight from one to the other.
            s_RebuildingGraphics = true;
            var graphics = s_Graphic.FindAll(Alive);
            s_Graphic.Clear();
            for (int u = (int)CanvasUpdate.PreRender; u < (int)CanvasUpdate.MaxUpdateValue; u++)
                foreach (var e in graphics)
                {
                    try { e.Rebuild((CanvasUpdate)u); }
                    catch (System.Exception ex) { Debug.LogException(ex, e as Object); }
                }
            foreach (var e in graphics) e.GraphicUpdateComplete();
            s_RebuildingGraphics = false;
        }
    }

    [RequireComponent(typeof(RectTransform)), RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        private static Material s_DefaultUI;
        public static Material defaultGraphicMaterial => s_DefaultUI != null ? s_DefaultUI : (s_DefaultUI = new Material(Shader.Find("UI/Default")));

        [SerializeField] protected Material _material;
        [SerializeField] private Color _color = Color.white;
        [SerializeField] private bool _raycastTarget = true;
        private bool _vertsDirty, _materialDirty;
        private UnityAction _onDirtyLayout, _onDirtyVerts, _onDirtyMaterial;
        private static readonly VertexHelper s_VertexHelper = new VertexHelper();
        private static readonly List<UIVertex> s_Stream = new List<UIVertex>();

        public virtual Color color { get => _color; set { if (_color != value) { _color = value; SetVerticesDirty(); } } }
        public virtual bool raycastTarget { get => _raycastTarget; set => _raycastTarget = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        public virtual Material defaultMaterial => defaultGraphicMaterial;
        public virtual Material material { get => _material != null ? _material : defaultMaterial; set { if (_material != value) { _material = value; SetMaterialDirty(); } } }
        public virtual Material materialForRendering
        {
            get
            {
                var m = material;
                foreach (var mod in GetComponents<IMaterialModifier>()) if (!(mod is Behaviour b) || b.enabled) m = mod.GetModifiedMaterial(m);
                return m;
            }
        }
        public virtual Texture mainTexture => Texture2D.whiteTexture;

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            _onDirtyLayout?.Invoke();
        }
        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            _vertsDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
            _onDirtyVerts?.Invoke();
        }
        public virtual void SetMaterialDirty()
        {
            if (!IsActive()) return;
            _materialDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
            _onDirtyMaterial?.Invoke();
        }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender || canvasRenderer.cull) return;
            if (_vertsDirty) { UpdateGeometry(); _vertsDirty = false; }
            if (_materialDirty) { UpdateMaterial(); _materialDirty = false; }
        }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected virtual void UpdateGeometry()
        {
            var r = rectTransform.rect;
            s_VertexHelper.Clear();
            if (r.width >= 0f && r.height >= 0f) OnPopulateMesh(s_VertexHelper);
            foreach (var mod in GetComponents<IMeshModifier>()) if (!(mod is Behaviour b) || b.enabled) mod.ModifyMesh(s_VertexHelper);
            s_VertexHelper.GetUIVertexStream(s_Stream);
            canvasRenderer.SetVertices(s_Stream);
        }
        protected virtual void UpdateMaterial()
        {
            if (!IsActive()) return;
            canvasRenderer.materialCount = 1;
            canvasRenderer.SetMaterial(materialForRendering, 0);
            canvasRenderer.SetTexture(mainTexture);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            var r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        public Rect GetPixelAdjustedRect()
        {
            var c = canvas;
            return c == null || c.renderMode == RenderMode.WorldSpace || c.scaleFactor == 0f || !c.pixelPerfect ? rectTransform.rect : RectTransformUtility.PixelAdjustRect(rectTransform, c);
        }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);
        /// <summary>
        /// duration and ignoreTimeScale are ignored, so the colour is set at once, whereas Unity
        /// tweens the CanvasRenderer colour over duration seconds.
        /// </summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            var c = canvasRenderer.GetColor();
            if (useRGB) { c.r = targetColor.r; c.g = targetColor.g; c.b = targetColor.b; }
            if (useAlpha) c.a = targetColor.a;
            canvasRenderer.SetColor(c);
        }
        /// <summary>
        /// The alpha is likewise set at once instead of fading over duration, unlike Unity.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
        protected override void OnDisable()
        {
            CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
            var cr = GetComponent<CanvasRenderer>();
            if (cr != null) cr.Clear();
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
            base.OnDisable();
        }
        protected override void OnRectTransformDimensionsChange()
        {
            if (!gameObject.activeInHierarchy) return;
            SetVerticesDirty();
            if (!CanvasUpdateRegistry.IsRebuildingLayout()) SetLayoutDirty();
        }
        protected override void OnTransformParentChanged() { base.OnTransformParentChanged(); SetAllDirty(); }
    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IMaterialModifier
    {
        /// <summary>
        /// Returns the material unchanged, whereas Unity's MaskableGraphic swaps in a stencil
        /// material when the graphic sits under a Mask.
        /// </summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
    }
}
