// Stand-in for the Unity engine's layout system: ILayoutElement, LayoutUtility, LayoutRebuilder, LayoutElement, ContentSizeFitter, AspectRatioFitter
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }
    public interface ILayoutIgnorer { bool ignoreLayout { get; } }

    public static class LayoutUtility
    {
        public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
        public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        public static float GetFlexibleSize(RectTransform rect, int axis) => axis == 0 ? GetFlexibleWidth(rect) : GetFlexibleHeight(rect);
        public static float GetMinWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.minWidth, 0f);
        public static float GetPreferredWidth(RectTransform rect) => Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0f), GetLayoutProperty(rect, e => e.preferredWidth, 0f));
        public static float GetFlexibleWidth(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleWidth, 0f);
        public static float GetMinHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.minHeight, 0f);
        public static float GetPreferredHeight(RectTransform rect) => Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0f), GetLayoutProperty(rect, e => e.preferredHeight, 0f));
        public static float GetFlexibleHeight(RectTransform rect) => GetLayoutProperty(rect, e => e.flexibleHeight, 0f);
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue) => GetLayoutProperty(rect, property, defaultValue, out _);

        // The value of the highest-priority enabled element that sets the property (>= 0); ties take the largest.
        public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue, out ILayoutElement source)
        {
            source = null;
            if (rect == null) return 0f;
            float value = defaultValue;
            int best = int.MinValue;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                int priority = e.layoutPriority;
                if (priority < best) continue;
                float v = property(e);
                if (v < 0f) continue;
                if (priority > best) { value = v; best = priority; source = e; }
                else if (v > value) { value = v; source = e; }
            }
            return value;
        }
    }

    public class LayoutRebuilder : ICanvasElement
    {
        private RectTransform _toRebuild;
        private static readonly List<LayoutRebuilder> s_Pending = new List<LayoutRebuilder>();
        public Transform transform => _toRebuild;
        public bool IsDestroyed() => _toRebuild == null;

        private static bool Enabled(Component c) => !(c is Behaviour b) || b.isActiveAndEnabled;
        private static List<T> Controllers<T>(RectTransform rect)
        {
            var list = new List<T>();
            foreach (var c in rect.GetComponents<Component>()) if (c is T t && Enabled(c)) list.Add(t);
            return list;
        }

        public void Rebuild(CanvasUpdate executing)
        {
            if (executing != CanvasUpdate.Layout || _toRebuild == null) return;
            Calculate(_toRebuild, e => e.CalculateLayoutInputHorizontal());
            Control(_toRebuild, c => c.SetLayoutHorizontal());
            Calculate(_toRebuild, e => e.CalculateLayoutInputVertical());
            Control(_toRebuild, c => c.SetLayoutVertical());
        }

        // Children first: a parent's sizes rest on its children's.
        private static void Calculate(RectTransform rect, Action<ILayoutElement> action)
        {
            if (rect == null) return;
            var elements = Controllers<ILayoutElement>(rect);
            if (elements.Count == 0 && rect.GetComponent<ILayoutGroup>() == null) return;
            for (int i = 0; i < rect.childCount; i++) Calculate(rect.GetChild(i) as RectTransform, action);
            foreach (var e in elements) action(e);
        }

        // Parents first: children are placed inside their parent's size.
        private static void Control(RectTransform rect, Action<ILayoutController> action)
        {
            if (rect == null) return;
            var controllers = Controllers<ILayoutController>(rect);
            if (controllers.Count == 0) return;
            foreach (var c in controllers) if (c is ILayoutSelfController) action(c);
            foreach (var c in controllers) if (!(c is ILayoutSelfController)) action(c);
            for (int i = 0; i < rect.childCount; i++) Control(rect.GetChild(i) as RectTransform, action);
        }

        private static bool ValidController(RectTransform rect) =>
            rect != null && rect.gameObject.activeInHierarchy && Controllers<ILayoutController>(rect).Exists(c => c is ILayoutGroup || c is ILayoutSelfController);

        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null || rect.gameObject == null) return;
            var root = rect;
            for (var parent = rect.parent as RectTransform; parent != null && Controllers<ILayoutGroup>(parent).Count > 0 && parent.gameObject.activeInHierarchy; parent = parent.parent as RectTransform)
                root = parent;
            if (!ValidController(root)) return;
            if (s_Pending.Exists(p => p._toRebuild == root)) return;
            // Each mark here allocates a fresh rebuilder, and LayoutComplete only drops it from
            // s_Pending. Unity's LayoutRebuilder takes instances from an object pool and returns
            // them there when layout completes.
            var rebuilder = new LayoutRebuilder { _toRebuild = root };
            if (CanvasUpdateRegistry.TryRegisterCanvasElementForLayoutRebuild(rebuilder)) s_Pending.Add(rebuilder);
        }

        public void LayoutComplete() => s_Pending.Remove(this);
        public void GraphicUpdateComplete() { }
        public override bool Equals(object obj) => obj is LayoutRebuilder r && r._toRebuild == _toRebuild;
        public override int GetHashCode() => _toRebuild != null ? _toRebuild.GetHashCode() : 0;
        public override string ToString() => "(Layout Rebuilder for) " + _toRebuild;
    }

    [RequireComponent(typeof(RectTransform))]
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer
    {
        [SerializeField] private bool _ignoreLayout;
        [SerializeField] private float _minWidth = -1, _minHeight = -1, _preferredWidth = -1, _preferredHeight = -1, _flexibleWidth = -1, _flexibleHeight = -1;
        [SerializeField] private int _layoutPriority = 1;

        public virtual bool ignoreLayout { get => _ignoreLayout; set { if (_ignoreLayout != value) { _ignoreLayout = value; SetDirty(); } } }
        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get => _minWidth; set => Set(ref _minWidth, value); }
        public virtual float minHeight { get => _minHeight; set => Set(ref _minHeight, value); }
        public virtual float preferredWidth { get => _preferredWidth; set => Set(ref _preferredWidth, value); }
        public virtual float preferredHeight { get => _preferredHeight; set => Set(ref _preferredHeight, value); }
        public virtual float flexibleWidth { get => _flexibleWidth; set => Set(ref _flexibleWidth, value); }
        public virtual float flexibleHeight { get => _flexibleHeight; set => Set(ref _flexibleHeight, value); }
        public virtual int layoutPriority { get => _layoutPriority; set { if (_layoutPriority != value) { _layoutPriority = value; SetDirty(); } } }

        private void Set(ref float field, float value) { if (field != value) { field = value; SetDirty(); } }

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnTransformParentChanged() => SetDirty();
        protected override void OnDisable() { SetDirty(); base.OnDisable(); }
        protected override void OnBeforeTransformParentChanged() => SetDirty();

        protected void SetDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(transform as RectTransform);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        [SerializeField] protected FitMode _horizontalFit, _verticalFit;
        public FitMode horizontalFit { get => _horizontalFit; set { if (_horizontalFit != value) { _horizontalFit = value; SetDirty(); } } }
        public FitMode verticalFit { get => _verticalFit; set { if (_verticalFit != value) { _verticalFit = value; SetDirty(); } } }
        private RectTransform rectTransform => transform as RectTransform;

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnDisable() { LayoutRebuilder.MarkLayoutForRebuild(rectTransform); base.OnDisable(); }
        protected override void OnRectTransformDimensionsChange() => SetDirty();

        private void Fit(int axis)
        {
            var fit = axis == 0 ? _horizontalFit : _verticalFit;
            if (fit == FitMode.Unconstrained) return;
            float size = fit == FitMode.MinSize ? LayoutUtility.GetMinSize(rectTransform, axis) : LayoutUtility.GetPreferredSize(rectTransform, axis);
            rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }
        public virtual void SetLayoutHorizontal() => Fit(0);
        public virtual void SetLayoutVertical() => Fit(1);

        protected void SetDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class AspectRatioFitter : UIBehaviour, ILayoutSelfController
    {
        public enum AspectMode { None, WidthControlsHeight, HeightControlsWidth, FitInParent, EnvelopeParent }
        [SerializeField] private AspectMode _aspectMode;
        [SerializeField] private float _aspectRatio = 1f;
        public float aspectRatio { get => _aspectRatio; set { if (_aspectRatio != value) { _aspectRatio = value; SetDirty(); } } }
        public AspectMode aspectMode { get => _aspectMode; set { if (_aspectMode != value) { _aspectMode = value; SetDirty(); } } }
        private RectTransform rectTransform => transform as RectTransform;

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnRectTransformDimensionsChange() => UpdateRect();

        private void UpdateRect()
        {
            if (!IsActive() || rectTransform == null) return;
            var rt = rectTransform;
            switch (_aspectMode)
            {
                case AspectMode.HeightControlsWidth:
                    rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.height * _aspectRatio);
                    break;
                case AspectMode.WidthControlsHeight:
                    rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rt.rect.width / _aspectRatio);
                    break;
                case AspectMode.FitInParent:
                case AspectMode.EnvelopeParent:
                    rt.anchorMin = Vector2.zero;
                    rt.anchorMax = Vector2.one;
                    rt.anchoredPosition = Vector2.zero;
                    var parentSize = rt.parent is RectTransform p ? p.rect.size : Vector2.zero;
                    var size = Vector2.zero;
                    bool byHeight = parentSize.y * _aspectRatio < parentSize.x;
                    if (byHeight ^ (_aspectMode == AspectMode.FitInParent)) size.y = parentSize.x / _aspectRatio - parentSize.y;
                    else size.x = parentSize.y * _aspectRatio - parentSize.x;
                    rt.sizeDelta = size;
                    break;
            }
        }

        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
        protected void SetDirty() => UpdateRect();
    }
}
