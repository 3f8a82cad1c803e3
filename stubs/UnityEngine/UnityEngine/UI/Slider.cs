// Stand-in for the Unity engine's Slider: value clamped and kept, fill and handle anchors follow it, changes invoke onValueChanged
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Slider : Selectable, IDragHandler, IInitializePotentialDragHandler
    {
        public enum Direction { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
        [System.Serializable] public class SliderEvent : UnityEvent<float> { }

        [SerializeField] private RectTransform _fillRect, _handleRect;
        [SerializeField] private Direction _direction;
        [SerializeField] private float _minValue, _maxValue = 1f, _value;
        [SerializeField] private bool _wholeNumbers;
        [SerializeField] private SliderEvent _onValueChanged = new SliderEvent();
        public Direction direction { get => _direction; set { _direction = value; UpdateVisuals(); } }
        public float minValue { get => _minValue; set { _minValue = value; Set(_value); UpdateVisuals(); } }
        public float maxValue { get => _maxValue; set { _maxValue = value; Set(_value); UpdateVisuals(); } }
        public bool wholeNumbers { get => _wholeNumbers; set { _wholeNumbers = value; Set(_value); UpdateVisuals(); } }
        public virtual float value { get => _wholeNumbers ? Mathf.Round(_value) : _value; set => Set(value); }
        public float normalizedValue
        {
            get => Mathf.Approximately(minValue, maxValue) ? 0f : Mathf.InverseLerp(minValue, maxValue, value);
            set => this.value = Mathf.Lerp(minValue, maxValue, value);
        }
        public SliderEvent onValueChanged { get => _onValueChanged; set => _onValueChanged = value; }

        private int axis => _direction == Direction.LeftToRight || _direction == Direction.RightToLeft ? 0 : 1;
        private bool reverseValue => _direction == Direction.RightToLeft || _direction == Direction.TopToBottom;

        private float ClampValue(float input)
        {
            float v = Mathf.Clamp(input, minValue, maxValue);
            return _wholeNumbers ? Mathf.Round(v) : v;
        }

        protected virtual void Set(float input, bool sendCallback = true)
        {
            float v = ClampValue(input);
            if (_value == v) return;
            _value = v;
            UpdateVisuals();
            if (sendCallback) _onValueChanged.Invoke(v);
        }

        protected override void OnEnable() { base.OnEnable(); Set(_value, false); UpdateVisuals(); }
        protected override void OnRectTransformDimensionsChange() { base.OnRectTransformDimensionsChange(); if (IsActive()) UpdateVisuals(); }

        private void UpdateVisuals()
        {
            float nv = reverseValue ? 1f - normalizedValue : normalizedValue;
            if (_fillRect != null)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                var img = _fillRect.GetComponent<Image>();
                if (img != null && img.type == Image.Type.Filled) img.fillAmount = normalizedValue;
                else if (reverseValue) min[axis] = 1f - normalizedValue;
                else max[axis] = normalizedValue;
                _fillRect.anchorMin = min;
                _fillRect.anchorMax = max;
            }
            if (_handleRect != null)
            {
                Vector2 min = Vector2.zero, max = Vector2.one;
                min[axis] = max[axis] = nv;
                _handleRect.anchorMin = min;
                _handleRect.anchorMax = max;
            }
        }

        private bool MayDrag(PointerEventData e) => IsActive() && IsInteractable() && e.button == PointerEventData.InputButton.Left;

        private void UpdateDrag(PointerEventData eventData, Camera cam)
        {
            var clickRect = (_handleRect != null ? _handleRect.parent : _fillRect != null ? _fillRect.parent : null) as RectTransform;
            if (clickRect == null || clickRect.rect.size[axis] <= 0f) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(clickRect, eventData.position, cam, out var local)) return;
            local -= clickRect.rect.position;
            float val = Mathf.Clamp01(local[axis] / clickRect.rect.size[axis]);
            normalizedValue = reverseValue ? 1f - val : val;
        }

        /// <summary>
        /// Every accepted press jumps the value to the pointer, and dragging keeps no grab offset.
        /// Unity differs: a press that lands on the handle records where the handle was grabbed and
        /// leaves the value unchanged, and only a press elsewhere jumps.
        /// </summary>
        public override void OnPointerDown(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            base.OnPointerDown(eventData);
            UpdateDrag(eventData, eventData.pressEventCamera);
        }
    }
}
