/*
 * The empty OnDrag override stops pointer drags from moving this ScrollRect's content.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace MilaBex.UI.Component
{
    internal class VRoidScrollRect : ScrollRect
    {
        public override void OnDrag(PointerEventData data)
        {

        }
    }
}
