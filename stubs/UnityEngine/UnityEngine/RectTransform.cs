// Stand-in for the Unity engine's RectTransform and RectTransformUtility: rects computed from the parent rect, anchors and pivot (shared/PLAN.md, stubs/UnityEngine)
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        private static readonly Vector2 Half = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMin = Half, m_AnchorMax = Half, m_Pivot = Half, m_SizeDelta = new Vector2(100f, 100f), m_AnchoredPosition;
        private Vector3 m_Pushed;
        private Vector2 m_Ref;
        private Transform m_Parent;
        private Rect m_LastRect;
        private bool m_HasLastRect, m_Driving;

        public Vector2 anchorMin { get => m_AnchorMin; set => Change(() => m_AnchorMin = value); }
        public Vector2 anchorMax { get => m_AnchorMax; set => Change(() => m_AnchorMax = value); }
        public Vector2 pivot { get => m_Pivot; set => Change(() => m_Pivot = value); }
        public Vector2 sizeDelta { get => m_SizeDelta; set => Change(() => m_SizeDelta = value); }
        public Vector2 anchoredPosition { get { Sync(); return m_AnchoredPosition; } set => Change(() => m_AnchoredPosition = value); }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set
            {
                var d = value - offsetMin;
                Change(() => { m_SizeDelta -= d; m_AnchoredPosition += Vector2.Scale(d, Vector2.one - m_Pivot); });
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set
            {
                var d = value - offsetMax;
                Change(() => { m_SizeDelta += d; m_AnchoredPosition += Vector2.Scale(d, m_Pivot); });
            }
        }

        public Rect rect
        {
            get
            {
                var parentSize = ParentRect().size;
                var size = m_SizeDelta + Vector2.Scale(m_AnchorMax - m_AnchorMin, parentSize);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        private Rect ParentRect()
        {
            if (parent is RectTransform p) return p.rect;
            if (!m_Driving)
            {
                var canvas = GetComponent<Canvas>();
                if (canvas != null && canvas.renderMode != RenderMode.WorldSpace)
                {
                    m_Driving = true;
                    try { canvas.DriveRoot(this); } finally { m_Driving = false; }
                }
            }
            return default;
        }

        private Vector2 AnchorRef()
        {
            var pr = ParentRect();
            return pr.min + Vector2.Scale(pr.size, m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot));
        }

        // The anchored position is kept; a localPosition written by someone else since the last push is taken into it.
        private void Sync()
        {
            var lp = localPosition;
            bool moved = lp.x != m_Pushed.x || lp.y != m_Pushed.y;
            if (parent != m_Parent)
            {
                m_Parent = parent;
                if (moved) { m_Ref = AnchorRef(); m_AnchoredPosition = new Vector2(lp.x - m_Ref.x, lp.y - m_Ref.y); m_Pushed = lp; }
                else Push();
            }
            else if (moved) { m_AnchoredPosition = new Vector2(lp.x - m_Ref.x, lp.y - m_Ref.y); m_Pushed = lp; }
        }

        private void Push()
        {
            m_Ref = AnchorRef();
            var lp = localPosition;
            lp.x = m_Ref.x + m_AnchoredPosition.x;
            lp.y = m_Ref.y + m_AnchoredPosition.y;
            localPosition = lp;
            m_Pushed = localPosition;
        }

        private void Change(System.Action change)
        {
            Sync();
            change();
            Push();
            RectChanged(false);
        }

        private void RectChanged(bool force)
        {
            var r = rect;
            if (!force && m_HasLastRect && r == m_LastRect) return;
            m_LastRect = r;
            m_HasLastRect = true;
            foreach (var b in GetComponents<UIBehaviour>()) b.SendRectTransformDimensionsChange();
            for (int i = 0; i < childCount; i++)
                if (GetChild(i) is RectTransform c) c.ParentRectChanged();
        }

        private void ParentRectChanged()
        {
            Sync();
            Push();
            RectChanged(false);
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            float parentSize = ParentRect().size[i];
            var sd = m_SizeDelta;
            sd[i] = size - parentSize * (m_AnchorMax[i] - m_AnchorMin[i]);
            sizeDelta = sd;
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }
    }

    public static class RectTransformUtility
    {
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos) =>
            cam != null ? cam.ScreenPointToRay(screenPos) : new Ray(new Vector3(screenPos.x, screenPos.y, -100f), Vector3.forward);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = ScreenPointToRay(cam, screenPoint);
            var normal = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(ray.direction, normal);
            if (Mathf.Approximately(denom, 0f)) return false;
            float t = Vector3.Dot(rect.position - ray.origin, normal) / denom;
            if (t < 0f) return false;
            worldPoint = ray.origin + ray.direction * t;
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var world)) return false;
            var p = rect.InverseTransformPoint(world);
            localPoint = new Vector2(p.x, p.y);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var local) && rect.rect.Contains(local);

        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas)
        {
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace || canvas.scaleFactor == 0f || !canvas.pixelPerfect) return point;
            var w = elementTransform.TransformPoint(new Vector3(point.x, point.y, 0f));
            var snapped = new Vector3(Mathf.Round(w.x), Mathf.Round(w.y), w.z);
            var l = elementTransform.InverseTransformPoint(snapped);
            return new Vector2(l.x, l.y);
        }

        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas)
        {
            var r = rectTransform.rect;
            if (canvas == null || !canvas.pixelPerfect) return r;
            var min = PixelAdjustPoint(r.min, rectTransform, canvas);
            var max = PixelAdjustPoint(r.max, rectTransform, canvas);
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }
    }
}
