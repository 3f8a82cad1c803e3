/*
 * Reports the panel's rect through rectChanged whenever its RectTransform dimensions change, but
 * only while the component is enabled.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace VRoidStudio.PhotoBooth
{
    class PanelSizeSender : UIBehaviour
    {
        public event UnityAction<Rect> rectChanged;

        public RectTransform rectTransform;

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();

            if (enabled)
            {
                rectChanged?.Invoke(rectTransform.rect);
            }
        }

        public void Enable()
        {
            enabled = true;

            // A zero sizeDelta makes the rect span exactly its anchors. Because enabled is already
            // true, the resulting size change is reported.
            rectTransform.sizeDelta = Vector2.zero;
        }

        public void Disable()
        {
            enabled = false;
        }
    }
}
