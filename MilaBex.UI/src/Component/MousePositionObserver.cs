/*
 * Moves a target RectTransform horizontally to follow the pointer of a stored event, converting
 * the pointer into the target's parent space. This runs each LateUpdate between StartFollow and
 * StopFollow; those two toggle the component's enabled flag, which gates LateUpdate.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace MilaBex.UI.Component
{
    public sealed class MousePositionObserver : MonoBehaviour
    {
        private RectTransform _targetRectTransform;

        private RectTransform _parentRectTransform;

        private BaseEventData _eventData;

        public RectTransform TargetRectTransform
        {
            get => _targetRectTransform;
            set
            {
                _targetRectTransform = value;
                SetUp();
            }
        }

        private void SetUp()
        {
            // The parent lookup happens only once. A later target keeps the first parent's
            // RectTransform. The target must have a parent when it is first assigned.
            if (_parentRectTransform == null && TargetRectTransform != null)
            {
                _parentRectTransform = TargetRectTransform.parent.GetComponent<RectTransform>();
                // Leaves the component disabled until StartFollow is called.
                StopFollow();
            }
        }

        public void StartFollow(BaseEventData eventData)
        {
            _eventData = eventData;
            enabled = true;
        }

        public void StopFollow()
        {
            _eventData = null;
            enabled = false;
        }

        private void LateUpdate()
        {
            if (TargetRectTransform == null || _parentRectTransform == null || _eventData == null)
            {
                return;
            }

            // The stored event data must be a PointerEventData, or this cast throws.
            var pointerEventData = (PointerEventData)_eventData;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_parentRectTransform,
                pointerEventData.position, pointerEventData.pressEventCamera, out Vector2 localPoint);

            // Only x follows the pointer; the current y is kept.
            TargetRectTransform.localPosition = new Vector2(localPoint.x, TargetRectTransform.localPosition.y);
        }
    }
}
