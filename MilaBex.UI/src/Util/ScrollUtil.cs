/*
 * Scrolls a ScrollRect vertically toward a child of its content. It measures the content's extent
 * in viewport space and the child's bounds in content space, then maps the child's offset to
 * verticalNormalizedPosition, where 1 is the top. Null arguments, or a null content or viewport,
 * log a warning and leave the scroll unchanged. Content no taller than the viewport is reset to
 * the top.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MilaBex.UI.Util
{
    public static class ScrollUtil
    {
        /// <summary>
        /// Transforms the child's four world corners into root's local space and returns their
        /// axis-aligned min/max box.
        /// </summary>
        private static Bounds CalculateRelativeRectTransformBounds(RectTransform root, RectTransform child)
        {
            var min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var max = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            var m = root.worldToLocalMatrix;
            var w = new Vector3[4];
            child.GetWorldCorners(w);

            for (int i = 0; i < 4; i++)
            {
                var v = m.MultiplyPoint3x4(w[i]);
                min = Vector3.Min(v, min);
                max = Vector3.Max(v, max);
            }

            // A zero-size box at min that then encapsulates max spans exactly from min to max.
            var bounds = new Bounds(min, Vector3.zero);
            bounds.Encapsulate(max);
            return bounds;
        }

        public static void SetVerticalScrollPosition(ScrollRect scrollRect, RectTransform child)
        {
            // まずは null チェック
            if (scrollRect == null)
            {
                Debug.LogWarning($"ScrollUtil.SetVerticalScrollPosition: scrollRect is null");
                return;
            }
            if (child == null)
            {
                Debug.LogWarning($"ScrollUtil.SetVerticalScrollPosition: child is null");
                return;
            }
            var content = scrollRect.content;
            if (content == null)
            {
                Debug.LogWarning($"ScrollUtil.SetVerticalScrollPosition: content is null");
                return;
            }
            var viewport = scrollRect.viewport;
            if (viewport == null)
            {
                Debug.LogWarning($"ScrollUtil.SetVerticalScrollPosition: viewport is null");
                return;
            }

            // 縦方向の位置と長さだけを使う
            var viewportRect = viewport.rect;
            var viewportBounds = CalculateRelativeRectTransformBounds(viewport, content);
            var contentBounds = CalculateRelativeRectTransformBounds(content, child);

            var viewYMin = viewportRect.min.y;
            var viewYLength = viewportRect.max.y - viewYMin;
            var contentYMin = viewportBounds.min.y;
            var contentYLength = viewportBounds.max.y - contentYMin;
            var childContentYMin = contentBounds.min.y;
            // Adds the content length to the child's lower edge in content space. For example,
            // content 1000 tall with the child's bottom at -700 gives 300.
            var childContentY = contentYLength + childContentYMin;
            // The scrollable distance. With content 1000 and viewport 400 it is 600.
            var additionalLength = contentYLength - viewYLength;

            // content の長さが viewport の長さ以下のときはスクロールできないので先頭に戻す
            if (additionalLength < Mathf.Epsilon)
            {
                scrollRect.StopMovement();
                scrollRect.verticalNormalizedPosition = 1.0f;
                return;
            }

            // Continuing the example, 300 / 600 gives 0.5, which scrolls halfway.
            float normalizedY = childContentY / additionalLength;
            // Results outside 0..1 are clamped to the nearest end of the scroll range.
            if (normalizedY > 1.0f)
            {
                normalizedY = 1.0f;
            }
            if (normalizedY < 0.0f)
            {
                normalizedY = 0.0f;
            }

            // StopMovement cancels any remaining inertia, so the position set next is not carried
            // away by earlier velocity.
            scrollRect.StopMovement();
            scrollRect.verticalNormalizedPosition = normalizedY;
        }
    }
}
