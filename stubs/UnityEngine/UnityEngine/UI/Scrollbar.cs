// Stand-in for the Unity engine's Scrollbar: value and size kept, the handle's anchors follow them
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable, IBeginDragHandler, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [System.Serializable] public class ScrollEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform _handleRect;
        [SerializeField] private Direction _direction;
        [SerializeField] private float _value, _size = 0.2f;
        [SerializeField] private int _numberOfSteps;
        [SerializeField] private ScrollEvent _onValueChanged = new ScrollEvent();
        private Vector2 _offset;
        public Direction direction { get => _direction; set { _direction = value; UpdateVisuals(); } }
        public float value
        {
            get { float v = _value; if (_numberOfSteps > 1) v = Mathf.Round(v * (_numberOfSteps - 1)) / (_numberOfSteps - 1); return v; }
            set => Set(value);
        }
        public virtual void SetValueWithoutNotify(float input) => Set(input, false);
        public float size { get => _size; set { _size = Mathf.Clamp01(value); UpdateVisuals(); } }
        public ScrollEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }

        private int axis => _direction == Direction.LeftToRight || _direction == Direction.RightToLeft ? 0 : 1;
        private bool reverseValue => _direction == Direction.RightToLeft || _direction == Direction.TopToBottom;

        protected virtual void Set(float input, bool sendCallback = true)
        {
            float old = _value;
            _value = Mathf.Clamp01(input);
            if (old == value) return;
            UpdateVisuals();
            if (sendCallback) _onValueChanged.Invoke(value);
        }

        protected override void OnEnable() { base.OnEnable(); Set(_value, false); UpdateVisuals(); }
        protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); if (IsActive()) UpdateVisuals(); }

        private void UpdateVisuals()
        {
            if (_handleRect == null) return;
            Vector2 min = Vector2.zero, max = Vector2.one;
            float movement = Mathf.Clamp01(value) * (1f - size);
            if (reverseValue) { min[axis] = 1f - movement - size; max[axis] = 1f - movement; }
            else { min[axis] = movement; max[axis] = movement + size; }
            _handleRect.anchorMin = min;
            _handleRect.anchorMax = max;
        }

        private bool MayDrag(PointerEventData e) => IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left;

        private void UpdateDrag(PointerEventData eventData)
        {
            var container = _handleRect != null ? _handleRect.parent as RectTransform : null;
            if (container == null) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(container, eventData.position, eventData.pressEventCamera, out var local)) return;
            var r = container.rect;
            var handleCorner = local - _offset - r.position - (_handleRect.rect.size - _handleRect.sizeDelta) * 0.5f;
            float parentSize = axis == 0 ? r.width : r.height;
            float remaining = parentSize * (1f - size);
            if (remaining <= 0f) return;
            float v = handleCorner[axis] / remaining;
            Set(reverseValue ? 1f - v : v);
        }

        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            // A press outside the handle jumps the value straight to the pointer in this stub,
            // unlike Unity, which starts a repeating click that pages the value by size toward the
            // press until the handle covers it.
            if (_handleRect != null && !RectTransformUtility.RectangleContainsScreenPoint(_handleRect, eventData.position, eventData.enterEventCamera))
            {
                _offset = Vector2.zero;
                UpdateDrag(eventData);
            }
        }
    }
}
