/*
 * Lets the user move a RectTransform by dragging it with the pointer. OnClick, OnDrag and OnDrop
 * take BaseEventData and cast it to PointerEventData, and they share two fields. The first field
 * holds the last pointer position and the second holds a dragging flag. A left-button press
 * records the position, each drag moves Body by the pointer delta, and a drop clears both fields.
 */
using Xamarin.Forms;
using UnityEngine.EventSystems;
using Mux.Markup;
using UnityEngine;

namespace MilaBex.UI.View
{
    public partial class DraggableRectTransform : Mux.Markup.RectTransform
    {
        public DraggableRectTransform ()
        {
            InitializeComponent ();
        }


        /// <summary>
        /// Only the left button arms dragging. Any other button leaves both fields as they are.
        /// </summary>
        private void OnClick (BaseEventData baseEvent)
        {
            var pointerEvent = (PointerEventData)baseEvent;

            if (pointerEvent.button == PointerEventData.InputButton.Left) {
                _lastPointerPosition = pointerEvent.position;
                _isDragging = true;
            }
        }


        /// <summary>
        /// For example, a last position of (100,50) and a cursor at (110,45) give a delta of
        /// (10,-5), so Body moves 10 right and 5 down.
        /// </summary>
        private void OnDrag (BaseEventData baseEvent)
        {
            var cursorPosition = ((PointerEventData)baseEvent).position;

            if (!_isDragging)
                // Treat the case that drag begins outside of the icon
                _isDragging = true;
            
            // With no recorded position, as when a drag starts without a left press, the rect does
            // not move.
            if (_lastPointerPosition != null) {
                var delta = cursorPosition - _lastPointerPosition.Value;
                // The z coordinate is dropped, and assigning the Vector2 back sets z to 0.
                var currentPosition = new Vector2 (Body.position.x, Body.position.y);

                currentPosition += delta;
                Body.position = currentPosition;
                _lastPointerPosition = cursorPosition;
            }
        }


        private void OnDrop (BaseEventData baseEvent)
        {
            var cursorPosition = ((PointerEventData)baseEvent).position;

            // The reset happens only when a press was recorded and dragging is on. Otherwise the
            // drop changes nothing.
            if (_lastPointerPosition != null && _isDragging) {
                _isDragging = false;
                _lastPointerPosition = null;
            }
        }


        private Vector2? _lastPointerPosition; // nullable
        private bool _isDragging;
    }
}
