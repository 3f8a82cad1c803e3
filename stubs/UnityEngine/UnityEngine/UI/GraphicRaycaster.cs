// Stand-in for the Unity engine's GraphicRaycaster: hits are the canvas's raycast-target graphics whose rect holds the pointer (shared/PLAN.md, stubs/UnityEngine)
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None = 0, TwoD = 1, ThreeD = 2, All = 3 }
        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
        private Canvas canvas => GetComponent<Canvas>();

        public override Camera eventCamera
        {
            get
            {
                var c = canvas;
                return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay || (c.renderMode == RenderMode.ScreenSpaceCamera && c.worldCamera == null) ? null : c.worldCamera;
            }
        }
        public override int sortOrderPriority => canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.sortingOrder : base.sortOrderPriority;
        public override int renderOrderPriority => canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay ? canvas.renderOrder : base.renderOrderPriority;

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var c = canvas;
            if (c == null) return;
            var cam = eventCamera;
            var graphics = GetComponentsInChildren<Graphic>();
            var hits = new List<RaycastResult>();
            for (int i = 0; i < graphics.Length; i++)
            {
                var g = graphics[i];
                if (!g.raycastTarget || g.canvasRenderer.cull || g.canvas != c && g.canvas != null && g.canvas.overrideSorting) continue;
                if (!RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam) || !g.Raycast(eventData.position, cam)) continue;
                if (ignoreReversedGraphics && Vector3.Dot(cam != null ? cam.transform.forward : Vector3.forward, g.transform.forward) <= 0f) continue;
                float distance = 0f;
                if (cam != null) distance = Vector3.Dot(g.transform.forward, g.transform.position - cam.transform.position) / Vector3.Dot(g.transform.forward, cam.transform.forward);
                hits.Add(new RaycastResult { gameObject = g.gameObject, module = this, distance = distance, screenPosition = eventData.position, depth = i, sortingLayer = c.sortingLayerID, sortingOrder = c.sortingOrder, displayIndex = c.targetDisplay });
            }
            hits.Sort((a, b) => b.depth.CompareTo(a.depth));
            for (int i = 0; i < hits.Count; i++) { var h = hits[i]; h.index = resultAppendList.Count; resultAppendList.Add(h); }
        }
    }
}
