// Stand-in for the Unity engine's layout groups (horizontal, vertical, grid) and RectOffset: children are placed for real
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [System.Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public int horizontal => left + right;
        public int vertical => top + bottom;
        public override string ToString() => $"RectOffset (l:{left} r:{right} t:{top} b:{bottom})";
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        [SerializeField] protected TextAnchor _childAlignment = TextAnchor.UpperLeft;
        private Vector2 _totalMinSize, _totalPreferredSize, _totalFlexibleSize;
        private readonly List<RectTransform> _rectChildren = new List<RectTransform>();

        public RectOffset padding { get => m_Padding; set => SetProperty(ref m_Padding, value); }
        public TextAnchor childAlignment { get => _childAlignment; set => SetProperty(ref _childAlignment, value); }
        protected RectTransform rectTransform => transform as RectTransform;
        protected List<RectTransform> rectChildren => _rectChildren;

        public virtual void CalculateLayoutInputHorizontal()
        {
            _rectChildren.Clear();
            for (int i = 0; i < rectTransform.childCount; i++)
            {
                if (!(rectTransform.GetChild(i) is RectTransform rect) || !rect.gameObject.activeInHierarchy) continue;
                bool ignored = false;
                foreach (var ig in rect.GetComponents<ILayoutIgnorer>())
                    if ((!(ig is Behaviour b) || b.isActiveAndEnabled) && ig.ignoreLayout) { ignored = true; break; }
                if (!ignored) _rectChildren.Add(rect);
            }
        }
        public abstract void CalculateLayoutInputVertical();
        public virtual float minWidth => GetTotalMinSize(0);
        public virtual float preferredWidth => GetTotalPreferredSize(0);
        public virtual float flexibleWidth => GetTotalFlexibleSize(0);
        public virtual float minHeight => GetTotalMinSize(1);
        public virtual float preferredHeight => GetTotalPreferredSize(1);
        public virtual float flexibleHeight => GetTotalFlexibleSize(1);
        public virtual int layoutPriority => 0;
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();

        protected float GetTotalMinSize(int axis) => _totalMinSize[axis];
        protected float GetTotalPreferredSize(int axis) => _totalPreferredSize[axis];
        protected float GetTotalFlexibleSize(int axis) => _totalFlexibleSize[axis];

        protected float GetStartOffset(int axis, float requiredSpaceWithoutPadding)
        {
            float required = requiredSpaceWithoutPadding + (axis == 0 ? padding.horizontal : padding.vertical);
            float surplus = rectTransform.rect.size[axis] - required;
            return (axis == 0 ? padding.left : padding.top) + surplus * GetAlignmentOnAxis(axis);
        }

        protected float GetAlignmentOnAxis(int axis) => axis == 0 ? ((int)childAlignment % 3) * 0.5f : ((int)childAlignment / 3) * 0.5f;

        protected void SetLayoutInputForAxis(float totalMin, float totalPreferred, float totalFlexible, int axis)
        {
            _totalMinSize[axis] = totalMin;
            _totalPreferredSize[axis] = totalPreferred;
            _totalFlexibleSize[axis] = totalFlexible;
        }
        protected void SetChildAlongAxisWithScale(RectTransform rect, int axis, float pos, float scaleFactor)
        {
            if (rect == null) return;
            rect.anchorMin = Vector2.up;
            rect.anchorMax = Vector2.up;
            var ap = rect.anchoredPosition;
            ap[axis] = axis == 0 ? pos + rect.sizeDelta[axis] * rect.pivot[axis] * scaleFactor : -pos - rect.sizeDelta[axis] * (1f - rect.pivot[axis]) * scaleFactor;
            rect.anchoredPosition = ap;
        }
        protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size) => SetChildAlongAxisWithScale(rect, axis, pos, size, 1f);
        protected void SetChildAlongAxisWithScale(RectTransform rect, int axis, float pos, float size, float scaleFactor)
        {
            if (rect == null) return;
            rect.anchorMin = Vector2.up;
            rect.anchorMax = Vector2.up;
            var sd = rect.sizeDelta;
            sd[axis] = size;
            rect.sizeDelta = sd;
            var ap = rect.anchoredPosition;
            ap[axis] = axis == 0 ? pos + size * rect.pivot[axis] * scaleFactor : -pos - size * (1f - rect.pivot[axis]) * scaleFactor;
            rect.anchoredPosition = ap;
        }

        private bool isRootLayoutGroup => !(transform.parent is Transform p) || p.GetComponent<ILayoutGroup>() == null;

        protected override void OnEnable() { base.OnEnable(); SetDirty(); }
        protected override void OnDisable() { LayoutRebuilder.MarkLayoutForRebuild(rectTransform); base.OnDisable(); }
        protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); if (isRootLayoutGroup) SetDirty(); }
        protected virtual void OnTransformChildrenChanged() => SetDirty();

        protected void SetProperty<T>(ref T currentValue, T newValue)
        {
            if (currentValue == null ? newValue == null : currentValue.Equals(newValue)) return;
            currentValue = newValue;
            SetDirty();
        }

        /// <summary>
        /// This stub always marks the layout at once. Unity's LayoutGroup.SetDirty defers the mark
        /// to a coroutine when called while the canvas is already rebuilding layout.
        /// </summary>
        protected void SetDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float _spacing;
        /// <summary>
        /// Unlike Unity, this stub gives _childScaleWidth, _childScaleHeight and
        /// _reverseArrangement no public properties. They keep their serialized values, false by
        /// default, so children are unscaled and placed in order unless serialized otherwise.
        /// </summary>
        [SerializeField] protected bool _childForceExpandWidth = true, _childForceExpandHeight = true, _childControlWidth = true, _childControlHeight = true, _childScaleWidth, _childScaleHeight, _reverseArrangement;
        public float spacing { get => _spacing; set => SetProperty(ref _spacing, value); }
        public bool childForceExpandWidth { get => _childForceExpandWidth; set => SetProperty(ref _childForceExpandWidth, value); }
        public bool childForceExpandHeight { get => _childForceExpandHeight; set => SetProperty(ref _childForceExpandHeight, value); }
        public bool childControlWidth { get => _childControlWidth; set => SetProperty(ref _childControlWidth, value); }
        public bool childControlHeight { get => _childControlHeight; set => SetProperty(ref _childControlHeight, value); }

        private void GetChildSizes(RectTransform child, int axis, bool controlSize, bool forceExpand, out float min, out float preferred, out float flexible)
        {
            if (!controlSize) { min = child.sizeDelta[axis]; preferred = min; flexible = 0f; }
            else
            {
                min = LayoutUtility.GetMinSize(child, axis);
                preferred = LayoutUtility.GetPreferredSize(child, axis);
                flexible = LayoutUtility.GetFlexibleSize(child, axis);
            }
            if (forceExpand) flexible = Mathf.Max(flexible, 1f);
        }

        private float Scale(RectTransform child, int axis) => (axis == 0 ? _childScaleWidth : _childScaleHeight) ? child.localScale[axis] : 1f;

        protected void CalcAlongAxis(int axis, bool isVertical)
        {
            float padding = axis == 0 ? this.padding.horizontal : this.padding.vertical;
            bool control = axis == 0 ? _childControlWidth : _childControlHeight;
            bool expand = axis == 0 ? _childForceExpandWidth : _childForceExpandHeight;
            float totalMin = padding, totalPreferred = padding, totalFlexible = 0f;
            bool alongOtherAxis = isVertical ^ (axis == 1);
            foreach (var child in rectChildren)
            {
                GetChildSizes(child, axis, control, expand, out var min, out var preferred, out var flexible);
                float s = Scale(child, axis);
                min *= s; preferred *= s; flexible *= s;
                if (alongOtherAxis)
                {
                    totalMin = Mathf.Max(min + padding, totalMin);
                    totalPreferred = Mathf.Max(preferred + padding, totalPreferred);
                    totalFlexible = Mathf.Max(flexible, totalFlexible);
                }
                else
                {
                    totalMin += min + spacing;
                    totalPreferred += preferred + spacing;
                    totalFlexible += flexible;
                }
            }
            if (!alongOtherAxis && rectChildren.Count > 0) { totalMin -= spacing; totalPreferred -= spacing; }
            SetLayoutInputForAxis(totalMin, Mathf.Max(totalMin, totalPreferred), totalFlexible, axis);
        }

        protected void SetChildrenAlongAxis(int axis, bool isVertical)
        {
            float size = rectTransform.rect.size[axis];
            bool control = axis == 0 ? _childControlWidth : _childControlHeight;
            bool expand = axis == 0 ? _childForceExpandWidth : _childForceExpandHeight;
            float alignment = GetAlignmentOnAxis(axis);
            bool alongOtherAxis = isVertical ^ (axis == 1);
            int n = rectChildren.Count;
            if (alongOtherAxis)
            {
                float inner = size - (axis == 0 ? padding.horizontal : padding.vertical);
                for (int k = 0; k < n; k++)
                {
                    var child = rectChildren[_reverseArrangement ? n - 1 - k : k];
                    GetChildSizes(child, axis, control, expand, out var min, out var preferred, out var flexible);
                    float s = Scale(child, axis);
                    float required = Mathf.Clamp(inner, min, flexible > 0f ? size : preferred);
                    float start = GetStartOffset(axis, required * s);
                    if (control) SetChildAlongAxisWithScale(child, axis, start, required, s);
                    else SetChildAlongAxisWithScale(child, axis, start + (required - child.sizeDelta[axis]) * alignment, s);
                }
                return;
            }
            float pos = axis == 0 ? padding.left : padding.top, flexMultiplier = 0f;
            float surplus = size - GetTotalPreferredSize(axis);
            if (surplus > 0f)
            {
                if (GetTotalFlexibleSize(axis) == 0f) pos = GetStartOffset(axis, GetTotalPreferredSize(axis) - (axis == 0 ? padding.horizontal : padding.vertical));
                else flexMultiplier = surplus / GetTotalFlexibleSize(axis);
            }
            float lerp = GetTotalMinSize(axis) != GetTotalPreferredSize(axis) ? Mathf.Clamp01((size - GetTotalMinSize(axis)) / (GetTotalPreferredSize(axis) - GetTotalMinSize(axis))) : 0f;
            for (int k = 0; k < n; k++)
            {
                var child = rectChildren[_reverseArrangement ? n - 1 - k : k];
                GetChildSizes(child, axis, control, expand, out var min, out var preferred, out var flexible);
                float s = Scale(child, axis);
                float childSize = Mathf.Lerp(min, preferred, lerp) + flexible * flexMultiplier;
                if (control) SetChildAlongAxisWithScale(child, axis, pos, childSize, s);
                else SetChildAlongAxisWithScale(child, axis, pos + (childSize - child.sizeDelta[axis]) * alignment, s);
                pos += childSize * s + spacing;
            }
        }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, false); }
        public override void CalculateLayoutInputVertical() => CalcAlongAxis(1, false);
        public override void SetLayoutHorizontal() => SetChildrenAlongAxis(0, false);
        public override void SetLayoutVertical() => SetChildrenAlongAxis(1, false);
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
        public override void CalculateLayoutInputHorizontal() { base.CalculateLayoutInputHorizontal(); CalcAlongAxis(0, true); }
        public override void CalculateLayoutInputVertical() => CalcAlongAxis(1, true);
        public override void SetLayoutHorizontal() => SetChildrenAlongAxis(0, true);
        public override void SetLayoutVertical() => SetChildrenAlongAxis(1, true);
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        [SerializeField] protected Corner _startCorner = Corner.UpperLeft;
        [SerializeField] protected Axis m_StartAxis = Axis.Horizontal;
        [SerializeField] protected Vector2 _cellSize = new Vector2(100f, 100f);
        [SerializeField] protected Vector2 m_Spacing = Vector2.zero;
        /// <summary>
        /// Unity exposes constraint and constraintCount as public properties. This stub has none,
        /// so the grid stays Flexible with a count of 2 unless these fields are serialized
        /// otherwise.
        /// </summary>
        [SerializeField] protected Constraint _constraint = Constraint.Flexible;
        [SerializeField] protected int _constraintCount = 2;

        public Corner startCorner { get => _startCorner; set => SetProperty(ref _startCorner, value); }
        public Axis startAxis { get => m_StartAxis; set => SetProperty(ref m_StartAxis, value); }
        public Vector2 cellSize { get => _cellSize; set => SetProperty(ref _cellSize, value); }
        public Vector2 spacing { get => m_Spacing; set => SetProperty(ref m_Spacing, value); }

        public override void CalculateLayoutInputHorizontal()
        {
            base.CalculateLayoutInputHorizontal();
            int n = rectChildren.Count, minColumns, preferredColumns;
            if (_constraint == Constraint.FixedColumnCount) minColumns = preferredColumns = _constraintCount;
            else if (_constraint == Constraint.FixedRowCount) minColumns = preferredColumns = Mathf.CeilToInt(n / (float)_constraintCount - 0.001f);
            else { minColumns = 1; preferredColumns = Mathf.CeilToInt(Mathf.Sqrt(n)); }
            SetLayoutInputForAxis(
                padding.horizontal + (_cellSize.x + m_Spacing.x) * minColumns - m_Spacing.x,
                padding.horizontal + (_cellSize.x + m_Spacing.x) * preferredColumns - m_Spacing.x, -1f, 0);
        }

        public override void CalculateLayoutInputVertical()
        {
            int n = rectChildren.Count, minRows;
            if (_constraint == Constraint.FixedColumnCount) minRows = Mathf.CeilToInt(n / (float)_constraintCount - 0.001f);
            else if (_constraint == Constraint.FixedRowCount) minRows = _constraintCount;
            else
            {
                float width = rectTransform.rect.size.x;
                int cellCountX = Mathf.Max(1, Mathf.FloorToInt((width - padding.horizontal + m_Spacing.x + 0.001f) / (_cellSize.x + m_Spacing.x)));
                minRows = Mathf.CeilToInt(n / (float)cellCountX);
            }
            float minSpace = padding.vertical + (_cellSize.y + m_Spacing.y) * minRows - m_Spacing.y;
            SetLayoutInputForAxis(minSpace, minSpace, -1f, 1);
        }

        public override void SetLayoutHorizontal() => SetCellsAlongAxis(0);
        public override void SetLayoutVertical() => SetCellsAlongAxis(1);

        private void SetCellsAlongAxis(int axis)
        {
            int n = rectChildren.Count;
            if (axis == 0)
            {
                foreach (var rect in rectChildren) { rect.anchorMin = Vector2.up; rect.anchorMax = Vector2.up; rect.sizeDelta = _cellSize; }
                return;
            }
            var size = rectTransform.rect.size;
            int cellCountX = 1, cellCountY = 1;
            if (_constraint == Constraint.FixedColumnCount)
            {
                cellCountX = _constraintCount;
                if (n > cellCountX) cellCountY = n / cellCountX + (n % cellCountX > 0 ? 1 : 0);
            }
            else if (_constraint == Constraint.FixedRowCount)
            {
                cellCountY = _constraintCount;
                if (n > cellCountY) cellCountX = n / cellCountY + (n % cellCountY > 0 ? 1 : 0);
            }
            else
            {
                cellCountX = _cellSize.x + m_Spacing.x <= 0f ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.x - padding.horizontal + m_Spacing.x + 0.001f) / (_cellSize.x + m_Spacing.x)));
                cellCountY = _cellSize.y + m_Spacing.y <= 0f ? int.MaxValue : Mathf.Max(1, Mathf.FloorToInt((size.y - padding.vertical + m_Spacing.y + 0.001f) / (_cellSize.y + m_Spacing.y)));
            }
            int cornerX = (int)_startCorner % 2, cornerY = (int)_startCorner / 2;
            int perMainAxis, actualX, actualY;
            if (m_StartAxis == Axis.Horizontal)
            {
                perMainAxis = cellCountX;
                actualX = Mathf.Clamp(cellCountX, 1, Mathf.Max(1, n));
                actualY = Mathf.Clamp(cellCountY, 1, Mathf.Max(1, Mathf.CeilToInt(n / (float)perMainAxis)));
            }
            else
            {
                perMainAxis = cellCountY;
                actualY = Mathf.Clamp(cellCountY, 1, Mathf.Max(1, n));
                actualX = Mathf.Clamp(cellCountX, 1, Mathf.Max(1, Mathf.CeilToInt(n / (float)perMainAxis)));
            }
            var required = new Vector2(actualX * _cellSize.x + (actualX - 1) * m_Spacing.x, actualY * _cellSize.y + (actualY - 1) * m_Spacing.y);
            var start = new Vector2(GetStartOffset(0, required.x), GetStartOffset(1, required.y));
            for (int i = 0; i < n; i++)
            {
                int x, y;
                if (m_StartAxis == Axis.Horizontal) { x = i % perMainAxis; y = i / perMainAxis; }
                else { x = i / perMainAxis; y = i % perMainAxis; }
                if (cornerX == 1) x = actualX - 1 - x;
                if (cornerY == 1) y = actualY - 1 - y;
                SetChildAlongAxis(rectChildren[i], 0, start.x + (_cellSize.x + m_Spacing.x) * x, _cellSize.x);
                SetChildAlongAxis(rectChildren[i], 1, start.y + (_cellSize.y + m_Spacing.y) * y, _cellSize.y);
            }
        }
    }
}
