using UnityEngine;
using UnityEngine.EventSystems;

namespace VRoidStudio.GUI.UserControls
{
  internal static class MultipleDisplayUtilities
  {
    /// <summary>
    /// Given a PointerEventData, returns whether the event is valid and the relative mouse positions.
    /// </summary>
    /// <returns>Whether the event is valid.</returns>
    public static bool GetRelativeMousePositionForDrag(PointerEventData eventData, ref Vector2 position)
    {
      int pressDisplayIndex = eventData.pointerPressRaycast.displayIndex;
      Vector3 relativePosition = Display.RelativeMouseAt(eventData.position);
      // z of RelativeMouseAt is the display index; a drag that left the display where the press
      // began is rejected and position is left unchanged.
      if ((int) relativePosition.z != pressDisplayIndex)
        return false;

      // Display 0 keeps the raw event position; other displays use the display-relative x and y.
      position = pressDisplayIndex == 0 ? eventData.position : new Vector2(relativePosition.x, relativePosition.y);
      return true;
    }

    /// <summary>
    /// Gets the position of the mouse relative to the main display resolution. The origin (0,0) is at the bottom left.
    /// </summary>
    /// <returns>The mouse position.</returns>
    public static Vector2 GetMousePositionRelativeToMainDisplayResolution()
    {
      Vector3 v = Input.mousePosition;

      // Only adjusts when rendering height differs from the system height.
      if (Display.main.renderingHeight != Display.main.systemHeight)
      {
        // A point outside the rendering area is shifted up by the height difference; e.g. system
        // 1080, rendering 720 adds 360 to y.
        if (v.y < 0 || v.y > Display.main.renderingHeight
                    || v.x < 0 || v.x > Display.main.renderingWidth)
          v.y += Display.main.systemHeight - Display.main.renderingHeight;
      }

      return v;
    }
  }
}
