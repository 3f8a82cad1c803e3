/*
 * Something that can open a context menu: it raises OnOpenContextMenuEvent with a Vector2, and
 * declares the directions a menu can open in.
 */
using UnityEngine;
using UnityEngine.Events;

namespace MilaBex.UI.View
{
    public interface IContextMenuOpenable
    {
        enum OpenDirection
        {
            None,
            Left,
            Right,
            Top,
            Bottom,
            Down = Bottom,
            RIGHT = Right,
            DownLeft,
            UpLeft,
            UpRight,
            LeftBottom,
            LeftUp,
            RightBottom
        }

        event UnityAction<Vector2> OnOpenContextMenuEvent;
    }
}
