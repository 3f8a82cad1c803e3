// Stand-in for the Unity engine's StandaloneInputModule: the mouse's left button from Input, dispatched through ExecuteEvents (shared/PLAN.md, stubs/UnityEngine)
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class StandaloneInputModule : PointerInputModule
    {
        private readonly List<RaycastResult> m_RaycastResultCache = new List<RaycastResult>();
        public string horizontalAxis { get; set; } = "Horizontal";
        public string verticalAxis { get; set; } = "Vertical";
        public string submitButton { get; set; } = "Submit";
        public string cancelButton { get; set; } = "Cancel";

        public override void Process()
        {
            var es = eventSystem;
            if (es == null) return;
            if (es.currentSelectedGameObject != null)
                ExecuteEvents.Execute(es.currentSelectedGameObject, new BaseEventData(es), ExecuteEvents.updateSelectedHandler);

            GetPointerData(kMouseLeftId, out var d, true);
            d.Reset();
            Vector2 pos = Input.mousePosition;
            d.delta = pos - d.position;
            d.position = pos;
            d.scrollDelta = Input.mouseScrollDelta;
            d.button = PointerEventData.InputButton.Left;
            es.RaycastAll(d, m_RaycastResultCache);
            var hit = m_RaycastResultCache.Find(r => r.gameObject != null);
            d.pointerCurrentRaycast = hit;
            var go = hit.gameObject;

            if (Input.GetMouseButtonDown(0)) Press(es, d, go, hit);
            if (Input.GetMouseButtonUp(0)) Release(d, go);
            else Drag(es, d);
            EnterExit(d, go);
            if (go != null && d.IsScrolling()) ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.scrollHandler);
        }

        private static List<GameObject> Chain(GameObject go)
        {
            var list = new List<GameObject>();
            for (var t = go != null ? go.transform : null; t != null; t = t.parent) list.Add(t.gameObject);
            return list;
        }

        private static void EnterExit(PointerEventData d, GameObject go)
        {
            if (d.pointerEnter == go) return;
            var next = Chain(go);
            foreach (var old in d.hovered.ToArray())
                if (!next.Contains(old)) ExecuteEvents.Execute(old, d, ExecuteEvents.pointerExitHandler);
            foreach (var n in next)
                if (!d.hovered.Contains(n)) ExecuteEvents.Execute(n, d, ExecuteEvents.pointerEnterHandler);
            d.hovered = next;
            d.pointerEnter = go;
        }

        private static void Press(EventSystem es, PointerEventData d, GameObject go, RaycastResult hit)
        {
            d.eligibleForClick = true;
            d.delta = Vector2.zero;
            d.dragging = false;
            d.useDragThreshold = true;
            d.pressPosition = d.position;
            d.pointerPressRaycast = hit;
            if (ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, d);
            var pressed = ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.pointerDownHandler) ?? ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            float time = Time.unscaledTime;
            d.clickCount = pressed == d.lastPress && time - d.clickTime < 0.3f ? d.clickCount + 1 : 1;
            d.clickTime = time;
            d.pointerPress = pressed;
            d.rawPointerPress = go;
            d.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (d.pointerDrag != null) ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.initializePotentialDrag);
        }

        private static void Release(PointerEventData d, GameObject go)
        {
            ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerUpHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (d.pointerPress != null && d.pointerPress == clickHandler && d.eligibleForClick)
                ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerClickHandler);
            else if (d.pointerDrag != null && d.dragging)
                ExecuteEvents.ExecuteHierarchy(go, d, ExecuteEvents.dropHandler);
            d.eligibleForClick = false;
            d.pointerPress = null;
            d.rawPointerPress = null;
            if (d.pointerDrag != null && d.dragging) ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.endDragHandler);
            d.dragging = false;
            d.pointerDrag = null;
        }

        private static void Drag(EventSystem es, PointerEventData d)
        {
            if (d.pointerDrag == null || !d.IsPointerMoving()) return;
            if (!d.dragging && (d.pressPosition - d.position).sqrMagnitude >= es.pixelDragThreshold * es.pixelDragThreshold)
            {
                ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.beginDragHandler);
                d.dragging = true;
            }
            if (!d.dragging) return;
            if (d.pointerPress != d.pointerDrag)
            {
                ExecuteEvents.Execute(d.pointerPress, d, ExecuteEvents.pointerUpHandler);
                d.eligibleForClick = false;
                d.pointerPress = null;
                d.rawPointerPress = null;
            }
            ExecuteEvents.Execute(d.pointerDrag, d, ExecuteEvents.dragHandler);
        }
    }
}
