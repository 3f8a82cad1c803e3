// Stand-in for the Unity engine's RectTransform and RectTransformUtility: rects computed from the parent rect, anchors and pivot;
// a changed rect sends its object's scripts Unity's OnRectTransformDimensionsChange message
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        private static readonly Vector2 Half = new Vector2(0.5f, 0.5f);
        private Vector2 _anchorMin = Half, _anchorMax = Half, _pivot = Half, _sizeDelta = new Vector2(100f, 100f), _anchoredPosition;
        private Vector3 _pushed;
        private Vector2 _ref;
        private Transform _parent;
        private Rect _lastRect;
        private bool _hasLastRect, _driving;

        public Vector2 anchorMin { get => _anchorMin; set => Change(() => _anchorMin = value); }
        public Vector2 anchorMax { get => _anchorMax; set => Change(() => _anchorMax = value); }
        public Vector2 pivot { get => _pivot; set => Change(() => _pivot = value); }
        public Vector2 sizeDelta { get => _sizeDelta; set => Change(() => _sizeDelta = value); }
        public Vector2 anchoredPosition { get { Sync(); return _anchoredPosition; } set => Change(() => _anchoredPosition = value); }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(_sizeDelta, _pivot);
            set
            {
                var d = value - offsetMin;
                Change(() => { _sizeDelta -= d; _anchoredPosition += Vector2.Scale(d, Vector2.one - _pivot); });
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot);
            set
            {
                var d = value - offsetMax;
                Change(() => { _sizeDelta += d; _anchoredPosition += Vector2.Scale(d, _pivot); });
            }
        }

        public Rect rect
        {
            get
            {
                var parentSize = ParentRect().size;
                var size = _sizeDelta + Vector2.Scale(_anchorMax - _anchorMin, parentSize);
                return new Rect(-_pivot.x * size.x, -_pivot.y * size.y, size.x, size.y);
            }
        }

        // A screen-space root canvas is sized by the screen, whatever its parent (a RectTransform that no canvas holds, too).
        private Rect ParentRect()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace || !canvas.isRootCanvas)
                return parent is RectTransform p ? p.rect : default;
            if (!_driving)
            {
                _driving = true;
                try { canvas.DriveRoot(this); } finally { _driving = false; }
            }
            return default;
        }

        private Vector2 AnchorRef()
        {
            var pr = ParentRect();
            return pr.min + Vector2.Scale(pr.size, _anchorMin + Vector2.Scale(_anchorMax - _anchorMin, _pivot));
        }

        // The anchored position is kept; a localPosition written by someone else since the last push is taken into it.
        private void Sync()
        {
            var lp = localPosition;
            bool moved = lp.x != _pushed.x || lp.y != _pushed.y;
            if (parent != _parent)
            {
                _parent = parent;
                if (moved) { _ref = AnchorRef(); _anchoredPosition = new Vector2(lp.x - _ref.x, lp.y - _ref.y); _pushed = lp; }
                else Push();
            }
            else if (moved) { _anchoredPosition = new Vector2(lp.x - _ref.x, lp.y - _ref.y); _pushed = lp; }
        }

        private void Push()
        {
            _ref = AnchorRef();
            var lp = localPosition;
            lp.x = _ref.x + _anchoredPosition.x;
            lp.y = _ref.y + _anchoredPosition.y;
            localPosition = lp;
            _pushed = localPosition;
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
            if (!force && _hasLastRect && r == _lastRect) return;
            _lastRect = r;
            _hasLastRect = true;
            // Unity's message: the UI behaviours' handlers, and any other active script's OnRectTransformDimensionsChange.
            foreach (var b in GetComponents<MonoBehaviour>())
                if (b is UIBehaviour ui) ui.SendRectTransformDimensionsChange();
                else if (b.isActiveAndEnabled) StandIn.Engine.Call(b, "OnRectTransformDimensionsChange");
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
            var sd = _sizeDelta;
            sd[i] = size - parentSize * (_anchorMax[i] - _anchorMin[i]);
            sizeDelta = sd;
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            // A null array or one shorter than four throws here. Unity instead logs an error and
            // returns with the array unchanged, and GetWorldCorners behaves the same way because
            // it calls this method.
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
            // Unity's plane raycast also rejects a hit at distance exactly 0; this stub rejects
            // only negative distances.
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
