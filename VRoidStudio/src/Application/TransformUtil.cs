/*
 * Extension helpers that search a transform hierarchy by name and convert a pointer event's screen
 * position into a RectTransform's local x.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace VRoidStudio.Application
{
    static class TransformUtil
    {
        /// <summary>
        /// Searches depth-first and checks each node before its children; returns the first exact
        /// name match, or null.
        /// </summary>
        public static Transform FindRecursive(this Transform t, string name)
        {
            if (t.name == name) return t;
            foreach (Transform child in t)
            {
                var target = FindRecursive(child, name);
                if (target != null) return target;
            }
            return null;
        }

        public static float CalculateEventPositionLocalX(RectTransform t, BaseEventData data)
        {
            // The cast throws for non-pointer event data; the null camera fits a Screen Space -
            // Overlay canvas.
            var screenPosition = ((PointerEventData)data).position;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(t, screenPosition, null, out var localPoint);
            return localPoint.x;
        }
    }
}
